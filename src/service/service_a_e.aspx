<%@ Page language="c#" Codebehind="service_a_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.service.service_a_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Service</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr><td><b>Service</b></td></tr>
  <tr><td>
    <p>We offer our customers pre-sales consulting, after-sales service and technical support. If you have any question about our products, please contact our customer service department and we will answer it promptly.</p>
    <p>Service hours: Monday to Friday, 9:00-17:00</p>
  </td></tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</body>
</html>
