<%@ Page language="c#" Codebehind="ProductTypeTree.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.ProductTypeTree" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品类别</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<iewc:TreeView id="TreeView1" runat="server">
  <iewc:TreeNode Text="产品管理">
    <iewc:TreeNode Text="产品类别管理" NavigateUrl="CommonTypeMain.aspx?var=10"></iewc:TreeNode>
    <iewc:TreeNode Text="产品信息管理" NavigateUrl="ProductMain.aspx"></iewc:TreeNode>
    <iewc:TreeNode Text="添加产品" NavigateUrl="ProductAdd.aspx"></iewc:TreeNode>
  </iewc:TreeNode>
</iewc:TreeView>
</form>
</body>
</html>
