<%@ Page language="c#" Codebehind="userinfo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.userinfo" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>个人信息</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>个人信息</h3>
<asp:Panel id="Panel1" runat="server">
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td colspan="2">您好，<asp:Label id="Label1" runat="server"></asp:Label></td></tr>
  <tr><td>用户名：</td><td><asp:Label id="lblUserName" runat="server"></asp:Label></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="btnChangePwd" runat="server" Text="修改密码" CausesValidation="False"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="返 回" CausesValidation="False"></asp:Button></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="False">
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td>原密码：</td><td><asp:TextBox id="txtOldPwd" runat="server" TextMode="Password"></asp:TextBox></td></tr>
  <tr><td>新密码：</td><td><asp:TextBox id="txtPwd" runat="server" TextMode="Password"></asp:TextBox>
    <asp:RequiredFieldValidator id="rfvPwd" runat="server" ControlToValidate="txtPwd" Display="Dynamic" ErrorMessage="请输入新密码">请输入新密码</asp:RequiredFieldValidator></td></tr>
  <tr><td>确认新密码：</td><td><asp:TextBox id="txtSurePwd" runat="server" TextMode="Password"></asp:TextBox>
    <asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="txtSurePwd" ControlToCompare="txtPwd" Display="Dynamic" ErrorMessage="两次输入的密码不一致">两次输入的密码不一致</asp:CompareValidator></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="btnSurePwd" runat="server" Text="确 定"></asp:Button>&nbsp;
    <asp:Button id="btnCancelPwd" runat="server" Text="取 消" CausesValidation="False"></asp:Button></td></tr>
</table>
</asp:Panel>
</form>
</body>
</html>
