<%@ Page language="c#" Codebehind="ManageRight.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.ManageRight" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>右侧图片管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>右侧月度推荐图片</h3>
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td>图片库</td><td></td><td>首页右侧</td><td></td></tr>
  <tr><td valign="top"><asp:ListBox id="txtAllPic" runat="server" Rows="10" Width="200" SelectionMode="Multiple"></asp:ListBox></td>
    <td valign="middle"><asp:Button id="btnToRight" runat="server" Text="&gt;&gt;"></asp:Button><br><br>
      <asp:Button id="btnToLeft" runat="server" Text="&lt;&lt;"></asp:Button></td>
    <td valign="top"><asp:ListBox id="txtRight" runat="server" Rows="10" Width="200" SelectionMode="Multiple"></asp:ListBox></td>
    <td valign="top"><asp:ImageButton id="upBtn" runat="server" ImageUrl="../../images/view.gif" AlternateText="查看" ToolTip="查看" Width="60" Height="20" BorderWidth="1"></asp:ImageButton></td></tr>
  <tr><td colspan="4">说明文字：<br><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Width="440"></asp:TextBox></td></tr>
  <tr><td colspan="4" align="center">
    <asp:Button id="SureBtn" runat="server" Text="保 存"></asp:Button>
    <asp:Button id="btnPreView" runat="server" Text="预 览"></asp:Button>
    <asp:Button id="btnBack" runat="server" Text="返 回"></asp:Button></td></tr>
</table>
<asp:Panel id="Panel1" runat="server" Visible="False">
  <p><asp:Image id="Image1" runat="server"></asp:Image></p>
  <asp:Button id="Button1" runat="server" Text="关 闭"></asp:Button>
</asp:Panel>
</form>
</body>
</html>
