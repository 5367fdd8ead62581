<%@ Page language="c#" Codebehind="../PrefixManage.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.PrefixManage" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>新闻类别管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b>新闻类别管理</b></td></tr>
  <tr><td>类别名称：<asp:TextBox id="txtCatName" runat="server"></asp:TextBox>
    <asp:Button id="Button1" runat="server" Text="添 加"></asp:Button></td></tr>
  <tr><td>
    <asp:DataGrid id="DgCatalogue" runat="server" AutoGenerateColumns="False" DataKeyField="Id" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <Columns>
        <asp:BoundColumn DataField="Name" HeaderText="类别名称"></asp:BoundColumn>
        <asp:EditCommandColumn ButtonType="LinkButton" EditText="编辑" UpdateText="更新" CancelText="取消" HeaderText="编辑"></asp:EditCommandColumn>
        <asp:TemplateColumn HeaderText="状态">
          <ItemTemplate><asp:Label id="lblState" runat="server"></asp:Label></ItemTemplate>
          <EditItemTemplate><asp:DropDownList id="DdlEditState" runat="server"></asp:DropDownList></EditItemTemplate>
        </asp:TemplateColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
        <asp:BoundColumn DataField="State" ReadOnly="True" Visible="False"></asp:BoundColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
</table>
</form>
</body>
</html>
