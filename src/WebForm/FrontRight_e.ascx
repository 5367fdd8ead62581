<%@ Control language="c#" Codebehind="FrontRight_e.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.FrontRight_e" %>
<table width="170" border="0" cellspacing="0" cellpadding="4">
  <tr><td><b>Member Login</b></td></tr>
  <tr><td>
    <asp:Panel id="Panel1" runat="server">
      User name: <asp:TextBox id="TextBox1" runat="server" Width="90"></asp:TextBox><br>
      Password: <asp:TextBox id="TextBox2" runat="server" Width="90" TextMode="Password"></asp:TextBox><br>
      <asp:ImageButton id="ImageButton5" runat="server" ImageUrl="~/images/login_e.gif" AlternateText="Login" ToolTip="Login" Width="40" Height="18" BorderWidth="1"></asp:ImageButton>
      <asp:ImageButton id="ImageButton6" runat="server" ImageUrl="~/images/reg_e.gif" AlternateText="Register" ToolTip="Register" Width="40" Height="18" BorderWidth="1"></asp:ImageButton><br>
      <a href="WebForm/forgetPwd_e.aspx">Forgot password?</a>
    </asp:Panel>
    <asp:Panel id="Panel2" runat="server">
      Welcome, <asp:Label id="Label1" runat="server"></asp:Label><br>
      <asp:LinkButton id="LinkButton1" runat="server">Log out</asp:LinkButton>
    </asp:Panel>
  </td></tr>
</table>
