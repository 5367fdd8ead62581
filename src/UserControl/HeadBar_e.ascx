<%@ Control language="c#" Codebehind="HeadBar_e.ascx.cs" AutoEventWireup="false" Inherits="FenlaBex.UserControl.HeadBar_e" %>
<link rel="stylesheet" type="text/css" href="/style.css">
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center" class="style<%# style_value %>">
  <tr>
    <td><a href="/Default_e.aspx"><b>FenlaBex</b></a></td>
    <td align="right"><a href="/Default_e.aspx">Home</a> | <a href="/new/newList_e.aspx">News</a> | <a href="/ProductBag/ProductCenter_e.aspx">Products</a>
      | <a href="/commercelist_e.aspx?type=0">Domestic Trade</a> | <a href="/HR/RecruitInfo_e.aspx">Jobs</a> | <a href="/Default.aspx">中文版</a></td>
  </tr>
</table>
