<%@ Control language="c#" Codebehind="ProductMenu_e.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductMenu_e" %>
<table width="100%" cellpadding="3">
  <tr><td><b><a href="ProductCenter_e.aspx">Products</a></b></td></tr>
<asp:Repeater id="RepeaterProductCatalog" runat="server">
<ItemTemplate>
  <tr><td><a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"TypeID") %>'><%# DataBinder.Eval(Container.DataItem,"TypeName") %></a></td></tr>
  <asp:Repeater id="RepeaterProductType" runat="server">
  <ItemTemplate>
  <tr><td>&nbsp;&nbsp;<a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"ParentID") %>&amp;Type=<%# DataBinder.Eval(Container.DataItem,"TypeID") %>'><%# DataBinder.Eval(Container.DataItem,"TypeName") %></a></td></tr>
  </ItemTemplate>
  </asp:Repeater>
</ItemTemplate>
</asp:Repeater>
</table>
