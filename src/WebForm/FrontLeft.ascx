<%@ Control language="c#" Codebehind="FrontLeft.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.FrontLeft" %>
<table width="170" border="0" cellspacing="0" cellpadding="4">
  <tr><td><b>会员登录</b></td></tr>
  <tr><td>
    <asp:Panel id="Panel1" runat="server">
      用户名：<asp:TextBox id="TextBox1" runat="server" Width="90"></asp:TextBox><br>
      密&nbsp;&nbsp;码：<asp:TextBox id="TextBox2" runat="server" Width="90" TextMode="Password"></asp:TextBox><br>
      <asp:ImageButton id="ImageButton5" runat="server" ImageUrl="~/images/login.gif" AlternateText="登录" ToolTip="登录" Width="40" Height="18" BorderWidth="1"></asp:ImageButton>
      <asp:ImageButton id="ImageButton6" runat="server" ImageUrl="~/images/reg.gif" AlternateText="注册" ToolTip="注册" Width="40" Height="18" BorderWidth="1"></asp:ImageButton><br>
      <a href="WebForm/forgetPwd.aspx">忘记密码？</a>
    </asp:Panel>
    <asp:Panel id="Panel2" runat="server">
      欢迎您，<asp:Label id="Label1" runat="server"></asp:Label><br>
      <asp:LinkButton id="LinkButton1" runat="server">注销</asp:LinkButton>
    </asp:Panel>
  </td></tr>
</table>
