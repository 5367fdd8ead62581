<%@ Page language="c#" Codebehind="FirstPageItem.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.FirstPageItem" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>首页模块设置</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<table width="100%" cellpadding="4">
  <tr id="firstpage"><td>首页样式：<asp:DropDownList id="DdlStyleItems" runat="server" AutoPostBack="True"></asp:DropDownList>
    <asp:Button id="Button1" runat="server" Text="保存样式"></asp:Button>
    <asp:LinkButton id="lPreview" runat="server">预览</asp:LinkButton></td></tr>
  <tr><td><b>首页模块</b></td></tr>
  <tr><td>
    <asp:DataGrid id="dgItems" runat="server" AutoGenerateColumns="False" DataKeyField="ItemId" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <Columns>
        <asp:BoundColumn DataField="ItemId" HeaderText="编号"></asp:BoundColumn>
        <asp:BoundColumn DataField="ItemName" HeaderText="模块名称"></asp:BoundColumn>
        <asp:BoundColumn DataField="Name" HeaderText="新闻类别"></asp:BoundColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="修改" CommandName="Edit" HeaderText="修改"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
  <tr><td>
    <asp:Panel id="PanelEdit" runat="server">
      <table cellpadding="4" style="border:1px solid #9ab;">
        <tr><td>模块名称：</td><td><asp:Label id="lblName" runat="server"></asp:Label><asp:Label id="lblId" runat="server"></asp:Label></td></tr>
        <tr><td>图　　片：</td><td><asp:Image id="Image1" runat="server" Width="88" Height="89"></asp:Image></td></tr>
        <tr><td>新闻类别：</td><td><asp:DropDownList id="DDlNewCata" runat="server"></asp:DropDownList></td></tr>
        <tr><td>上传图片：</td><td><input type="file" id="UploadImage" runat="server"> (gif、jpg、png)</td></tr>
        <tr><td colspan="2" align="center"><asp:Button id="btnSave" runat="server" Text="保 存"></asp:Button>
          <asp:Button id="BtnUnViewEdit" runat="server" Text="取 消"></asp:Button>
          <asp:Label id="Label1" runat="server"></asp:Label></td></tr>
      </table>
    </asp:Panel>
  </td></tr>
</table>
</form>
</body>
</html>
