<%@ Page language="c#" Codebehind="ProductCenter_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductCenter_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Products Center</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table width="760" align="center" cellpadding="4">
  <tr><td><b>Products Center</b></td></tr>
<asp:Repeater id="RepeaterMain" runat="server">
<ItemTemplate>
  <tr><td><a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"TypeID") %>'><b><%# DataBinder.Eval(Container.DataItem,"TypeName") %></b></a></td></tr>
  <tr><td>
  <asp:Repeater id="RepeaterSub" runat="server">
  <ItemTemplate>
    <a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"ParentID") %>&amp;Type=<%# DataBinder.Eval(Container.DataItem,"TypeID") %>'><%# DataBinder.Eval(Container.DataItem,"TypeName") %></a>&nbsp;&nbsp;
  </ItemTemplate>
  </asp:Repeater>
  </td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
</form>
</body>
</html>
