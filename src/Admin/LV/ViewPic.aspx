<%@ Page language="c#" Codebehind="ViewPic.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.ViewPic" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>查看图片</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<p align="center"><asp:Image id="Image1" runat="server"></asp:Image></p>
<p align="center"><asp:Button id="btnClose" runat="server" Text="关 闭"></asp:Button></p>
</form>
</body>
</html>
