<%@ Control language="c#" Codebehind="HeadBar.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.HeadBar" %>
<link rel="stylesheet" type="text/css" href="/style.css">
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center" class="style<%# style_value %>">
  <tr>
    <td><a href="/Default.aspx"><b>FenlaBex</b></a></td>
    <td align="right"><a href="/Default.aspx">首页</a> | <a href="/new/newList.aspx">新闻中心</a> | <a href="/ProductBag/ProductCenter.aspx">产品中心</a>
      | <a href="/commercelist.aspx?type=0">国内贸易</a> | <a href="/HR/RecruitInfo.aspx">人力资源</a> | <a href="/Default_e.aspx">English</a></td>
  </tr>
</table>
