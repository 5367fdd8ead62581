<%@ Page language="c#" Codebehind="regOK.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.regOK" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>注册成功</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table align="center" cellpadding="4" style="border:1px solid #9ab;">
  <tr><td align="center"><b>注册成功</b></td></tr>
  <tr><td>欢迎您，<%= Server.HtmlEncode((string)Session["MebName"]) %>！您已注册成为本站会员，并已登录。</td></tr>
  <tr><td align="center"><a href="../Default.aspx">返回首页</a></td></tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
