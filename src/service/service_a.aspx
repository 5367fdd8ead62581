<%@ Page language="c#" Codebehind="service_a.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.service.service_a" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>服务中心</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr><td><b>服务中心</b></td></tr>
  <tr><td>
    <p>我们为客户提供售前咨询、售后服务和技术支持。产品在使用中遇到任何问题，请与我们的客户服务部联系，我们将及时为您解答和处理。</p>
    <p>服务时间：周一至周五 9:00-17:00</p>
  </td></tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</body>
</html>
