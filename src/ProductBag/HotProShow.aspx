<%@ Page language="c#" Codebehind="HotProShow.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.HotProShow" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>热点产品</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="760" align="center" cellpadding="4">
  <tr>
    <td width="180" valign="top">
      <b>热点产品</b><br>
      <asp:Repeater id="rptHotPrd" runat="server">
      <ItemTemplate>
      <a href='HotProShow.aspx?ProductID=<%# DataBinder.Eval(Container.DataItem,"ProductID") %>' title='<%# DataBinder.Eval(Container.DataItem,"ProductNameWhole") %>'><%# DataBinder.Eval(Container.DataItem,"ProductName") %></a><br>
      </ItemTemplate>
      </asp:Repeater>
    </td>
    <td valign="top">
      <asp:Image id="fullImage" runat="server" Width="300" Height="240"></asp:Image><br>
      <asp:Image id="Image1" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <asp:Image id="Image2" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <asp:Image id="Image3" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <asp:Image id="Image4" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image><br>
      <asp:Image id="Image5" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <asp:Image id="Image6" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <asp:Image id="Image7" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <asp:Image id="Image8" runat="server" Width="60" Height="48" onclick="showFull(this)"></asp:Image>
      <script type="text/javascript">
      function showFull(img) { document.getElementById('fullImage').src = img.src; }
      showFull(document.getElementById('Image1'));
      </script>
      <p>产品名称：<asp:Label id="lblPName" runat="server"></asp:Label><br>
      产量：<asp:Label id="lblPOutput" runat="server"></asp:Label><br>
      付款方式：<asp:Label id="lblPPayment" runat="server"></asp:Label></p>
      <p>产品视频：<br>
      <embed id="Video1" name="Video1" width="320" height="240" autostart="true"></embed></p>
    </td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
