<%@ Page language="c#" Codebehind="index.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.index" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>欢迎</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<table align="center" style="margin-top:60px;">
  <tr><td><asp:Label id="lblAdmin" runat="server"></asp:Label></td></tr>
  <tr><td><asp:Label id="lblComment" runat="server"></asp:Label></td></tr>
</table>
</body>
</html>
