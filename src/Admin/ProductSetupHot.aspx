<%@ Page language="c#" Codebehind="ProductSetupHot.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.ProductSetupHot" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>热门产品设置</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<table cellpadding="4">
  <tr><td><b>热门产品设置</b></td></tr>
  <tr><td><asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList></td></tr>
</table>
</form>
</body>
</html>
