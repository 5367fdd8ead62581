<%@ Page language="c#" Codebehind="top.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.top" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>top</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body bgcolor="#2a5a8a" text="#ffffff">
<table width="100%" height="100%">
  <tr>
    <td><font size="5"><asp:Label id="lblMessage" runat="server"></asp:Label></font></td>
    <td align="right"><a href="LV/LoginOut.aspx" target="_top"><font color="#ffffff">退出登录</font></a></td>
  </tr>
</table>
</body>
</html>
