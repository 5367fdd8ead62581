<%@ Page language="c#" Codebehind="ProductComment_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductComment_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ProductMenu_e" Src="ProductMenu_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Product Details</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table width="760" align="center" cellpadding="4">
  <tr>
    <td width="180" valign="top"><uc1:ProductMenu_e id="ProductMenu1" runat="server"></uc1:ProductMenu_e></td>
    <td valign="top">
      <asp:Repeater id="navigator" runat="server">
      <ItemTemplate>
      Location: <a href="ProductCenter_e.aspx">Products Center</a> &gt; <a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"Catalog") %>'><%# DataBinder.Eval(Container.DataItem,"ParentName") %></a> &gt; <a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"Catalog") %>&amp;Type=<%# DataBinder.Eval(Container.DataItem,"Type") %>'><%# DataBinder.Eval(Container.DataItem,"ChildName") %></a> &gt; <%# DataBinder.Eval(Container.DataItem,"ProductName") %>
      </ItemTemplate>
      </asp:Repeater>
      <hr>
      <table width="100%" cellpadding="4">
        <tr>
          <td width="220" valign="top"><asp:Image id="PImg" runat="server" Width="200"></asp:Image></td>
          <td valign="top">
            Name: <asp:Label id="lblName" runat="server"></asp:Label><br>
            Output: <asp:Label id="lblOutput" runat="server"></asp:Label><br>
            Payment: <asp:Label id="lblPayment" runat="server"></asp:Label><br>
            Standard: <asp:Label id="lblStandard" runat="server"></asp:Label><br>
            Certification: <asp:Label id="lblCertification" runat="server"></asp:Label><br>
            Origin: <asp:Label id="lblOrigin" runat="server"></asp:Label><br>
            Delivery time: <asp:Label id="lblDeliveryTime" runat="server"></asp:Label><br>
            Packing: <asp:Label id="lblPack" runat="server"></asp:Label><br>
            Quality: <asp:Label id="lblQuality" runat="server"></asp:Label>
          </td>
        </tr>
      </table>
      <table width="100%" cellpadding="4">
        <tr><td width="90">Description: </td><td><asp:Label id="lblDescription" runat="server"></asp:Label></td></tr>
        <tr><td>Material: </td><td><asp:Label id="lblMaterial" runat="server"></asp:Label></td></tr>
        <tr><td>Content: </td><td><asp:Label id="lblContent" runat="server"></asp:Label></td></tr>
        <tr><td>Dimensions: </td><td><asp:Label id="lblDimentions" runat="server"></asp:Label></td></tr>
        <tr><td>Weight: </td><td><asp:Label id="lblWeight" runat="server"></asp:Label></td></tr>
        <tr><td>Details: </td><td><asp:Label id="lblDetail" runat="server"></asp:Label></td></tr>
      </table>
    </td>
  </tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
</form>
</body>
</html>
