<%@ Control language="c#" Codebehind="BottomBar.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.BottomBar" %>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td align="center">
      <a id="linkDefault" href="~/Default.aspx" runat="server">首页</a> |
      <a id="linkNews" href="~/new/newList.aspx" runat="server">新闻中心</a> |
      <a id="linkProductCenter" href="~/ProductBag/ProductCenter.aspx" runat="server">产品中心</a> |
      <a id="linkHotPrd" href="~/ProductBag/HotProShow.aspx" runat="server">热点产品</a> |
      <a id="linkCommerce" href="~/commercelist.aspx?type=0" runat="server">国内贸易</a> |
      <a href="/commercelist.aspx?type=1">国际贸易</a> |
      <a id="linkHR" href="~/HR/RecruitInfo.aspx" runat="server">人力资源</a> |
      <a id="linkService" href="~/service/service_a.aspx" runat="server">服务中心</a> |
      <a id="linkAboutUs" href="~/about/about_i.aspx" runat="server">关于我们</a> |
      <a href="/Default_e.aspx">English</a>
    </td>
  </tr>
</table>
