<%@ Page language="c#" Codebehind="ProductComment.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductComment" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ProductMenu" Src="ProductMenu.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品详细信息</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="760" align="center" cellpadding="4">
  <tr>
    <td width="180" valign="top"><uc1:ProductMenu id="ProductMenu1" runat="server"></uc1:ProductMenu></td>
    <td valign="top">
      <asp:Repeater id="navigator" runat="server">
      <ItemTemplate>
      当前位置：<a href="ProductCenter.aspx">产品中心</a> &gt; <a href='ProductType.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"Catalog") %>'><%# DataBinder.Eval(Container.DataItem,"ParentName") %></a> &gt; <a href='ProductType.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"Catalog") %>&amp;Type=<%# DataBinder.Eval(Container.DataItem,"Type") %>'><%# DataBinder.Eval(Container.DataItem,"ChildName") %></a> &gt; <%# DataBinder.Eval(Container.DataItem,"ProductName") %>
      </ItemTemplate>
      </asp:Repeater>
      <hr>
      <table width="100%" cellpadding="4">
        <tr>
          <td width="220" valign="top"><asp:Image id="PImg" runat="server" Width="200"></asp:Image></td>
          <td valign="top">
            产品名称：<asp:Label id="lblName" runat="server"></asp:Label><br>
            产量：<asp:Label id="lblOutput" runat="server"></asp:Label><br>
            付款方式：<asp:Label id="lblPayment" runat="server"></asp:Label><br>
            规格标准：<asp:Label id="lblStandard" runat="server"></asp:Label><br>
            认证：<asp:Label id="lblCertification" runat="server"></asp:Label><br>
            产地：<asp:Label id="lblOrigin" runat="server"></asp:Label><br>
            交货期：<asp:Label id="lblDeliveryTime" runat="server"></asp:Label><br>
            包装：<asp:Label id="lblPack" runat="server"></asp:Label><br>
            质量：<asp:Label id="lblQuality" runat="server"></asp:Label>
          </td>
        </tr>
      </table>
      <table width="100%" cellpadding="4">
        <tr><td width="80">产品描述：</td><td><asp:Label id="lblDescription" runat="server"></asp:Label></td></tr>
        <tr><td>材料：</td><td><asp:Label id="lblMaterial" runat="server"></asp:Label></td></tr>
        <tr><td>成分：</td><td><asp:Label id="lblContent" runat="server"></asp:Label></td></tr>
        <tr><td>尺寸：</td><td><asp:Label id="lblDimentions" runat="server"></asp:Label></td></tr>
        <tr><td>重量：</td><td><asp:Label id="lblWeight" runat="server"></asp:Label></td></tr>
        <tr><td>详细说明：</td><td><asp:Label id="lblDetail" runat="server"></asp:Label></td></tr>
      </table>
    </td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
