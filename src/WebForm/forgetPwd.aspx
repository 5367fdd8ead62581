<%@ Page language="c#" Codebehind="forgetPwd.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.forgetPwd" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>忘记密码</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td align="center"><b>忘记密码</b></td></tr>
  <tr><td>如果您忘记了密码，请与本站管理员联系，并告知您的用户名。<br>
    管理员核实后将为您重置密码并告知您新的临时密码，登录后请妥善保管。</td></tr>
  <tr><td align="center"><a href="../Default.aspx">返回首页</a></td></tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
