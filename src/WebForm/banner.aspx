<%@ Page language="c#" Codebehind="banner.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.WebForm.banner" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>banner</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<table width="100%" cellpadding="4">
  <tr><td align="center"><a href="../Default.aspx" target="_top">中文版</a> | <a href="../Default_e.aspx" target="_top">English</a></td></tr>
</table>
</body>
</html>
