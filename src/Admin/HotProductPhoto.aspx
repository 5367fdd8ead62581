<%@ Page language="c#" Codebehind="HotProductPhoto.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.HotPrtPhoto" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品图片</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b>产品图片：<asp:Label id="lblProduct" runat="server"></asp:Label></b></td></tr>
  <tr><td>添加图片：<input id="FileImg1" type="file" runat="server">（jpg、gif、bmp）
    <img id="Img1" runat="server" src="../images/blank.gif" alt="">
    <asp:Button id="btnAdd" runat="server" Text="添 加"></asp:Button>&nbsp;
    <asp:Button id="btnCancel" runat="server" Text="返 回"></asp:Button>
    <asp:Label id="Label2" runat="server" ForeColor="Red"></asp:Label></td></tr>
  <tr><td>
    <asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <Columns>
        <asp:BoundColumn DataField="P_ID" HeaderText="编号"></asp:BoundColumn>
        <asp:BoundColumn DataField="ProductID" HeaderText="产品编号"></asp:BoundColumn>
        <asp:BoundColumn DataField="Src" HeaderText="路径"></asp:BoundColumn>
        <asp:TemplateColumn HeaderText="图片">
          <ItemTemplate><img src='<%# DataBinder.Eval(Container.DataItem,"Src") %>' width="120" alt=""></ItemTemplate>
        </asp:TemplateColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
</table>
</form>
</body>
</html>
