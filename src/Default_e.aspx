<%@ Page language="c#" Codebehind="Default_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Default_e" %>
<%@ Register TagPrefix="uc1" TagName="TopHeadBar" Src="TopHeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="UserControl/SubBottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FrontRight_e" Src="WebForm/FrontRight_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Home</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<link rel="stylesheet" type="text/css" href="style.css">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopHeadBar id="TopHeadBar1" runat="server"></uc1:TopHeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="0" align="center">
  <tr>
    <td width="170" valign="top"><uc1:FrontRight_e id="LoginBox1" runat="server"></uc1:FrontRight_e></td>
    <td width="437" valign="top">
      <asp:Label id="lblBlockA" runat="server"></asp:Label>
      <asp:Label id="lblBlockB" runat="server"></asp:Label>
    </td>
    <td width="171" valign="top">
      <table width="100%" border="0" cellspacing="0" cellpadding="4">
        <tr><td><b>Monthly Recommendation</b>&nbsp;<asp:Label id="Label1" runat="server"></asp:Label>&nbsp;<asp:Label id="Label2" runat="server"></asp:Label></td></tr>
        <tr><td>
<script type="text/javascript">
var urls = "<%# SmallImgUrls %>".split("& ");
for (var i = 0; i < urls.length; i++)
  if (urls[i] != "") document.write("<img src='" + urls[i] + "' width='150'><br>");
</script>
        </td></tr>
        <tr><td class="style<%# style_value %>"><asp:Label id="Label3" runat="server"></asp:Label></td></tr>
      </table>
    </td>
  </tr>
  <tr><td colspan="3" align="center"><a href="ProductBag/ProductCenter_e.aspx"><asp:Image id="Image2" runat="server" BorderWidth="0"></asp:Image></a></td></tr>
</table>
<uc1:BottomBar_e id="BottomBar1" runat="server"></uc1:BottomBar_e>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
