<%@ Page language="c#" Codebehind="ProductCenter.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductCenter" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品中心</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="760" align="center" cellpadding="4">
  <tr><td><b>产品中心</b></td></tr>
<asp:Repeater id="RepeaterMain" runat="server">
<ItemTemplate>
  <tr><td><a href='ProductType.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"TypeID") %>'><b><%# DataBinder.Eval(Container.DataItem,"TypeName") %></b></a></td></tr>
  <tr><td>
  <asp:Repeater id="RepeaterSub" runat="server">
  <ItemTemplate>
    <a href='ProductType.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"ParentID") %>&amp;Type=<%# DataBinder.Eval(Container.DataItem,"TypeID") %>'><%# DataBinder.Eval(Container.DataItem,"TypeName") %></a>&nbsp;&nbsp;
  </ItemTemplate>
  </asp:Repeater>
  </td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
