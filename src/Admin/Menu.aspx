<%@ Page language="c#" Codebehind="Menu.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Menu" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>menu</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script type="text/javascript" src="/js/dtree.js"></script>
</head>
<body>
<asp:Label id="lblTree" runat="server"></asp:Label>
</body>
</html>
