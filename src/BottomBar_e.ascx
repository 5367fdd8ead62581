<%@ Control language="c#" Codebehind="BottomBar_e.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.BottomBar_e" %>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td align="center">
      <a id="linkDefault" href="~/Default_e.aspx" runat="server">Home</a> |
      <a id="linkNews" href="~/new/newList_e.aspx" runat="server">News</a> |
      <a id="linkProductCenter" href="~/ProductBag/ProductCenter_e.aspx" runat="server">Products</a> |
      <a id="linkHotPrd" href="~/ProductBag/HotProShow_e.aspx" runat="server">Hot Products</a> |
      <a id="linkCommerce" href="~/commercelist_e.aspx?type=0" runat="server">Domestic Trade</a> |
      <a href="/commercelist_e.aspx?type=1">International Trade</a> |
      <a id="linkHR" href="~/HR/RecruitInfo_e.aspx" runat="server">Jobs</a> |
      <a id="linkService" href="~/service/service_a_e.aspx" runat="server">Service</a> |
      <a href="/Default.aspx">中文版</a>
    </td>
  </tr>
</table>
