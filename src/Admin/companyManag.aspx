<%@ Page language="c#" Codebehind="../companyManag.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.CompanyManage" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>贸易企业管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script type="text/javascript" src="../js/calendar.js"></script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b><asp:Label id="lblInfo" runat="server"></asp:Label></b>
    <asp:Label id="lblType" runat="server" Visible="False"></asp:Label>
    <asp:Label id="lblId" runat="server"></asp:Label></td></tr>
  <tr><td><asp:RadioButton id="RdViewAdd" runat="server" GroupName="add" Text="添加企业" AutoPostBack="True" Checked="True"></asp:RadioButton>
    <asp:RadioButton id="RdUnViewAdd" runat="server" GroupName="add" Text="隐藏添加" AutoPostBack="True"></asp:RadioButton></td></tr>
  <tr><td>
    <asp:Panel id="PanelDepAdd" runat="server">
      公司名称：<asp:TextBox id="txtComName" runat="server" Width="250"></asp:TextBox>
      日期：<asp:TextBox id="TxtTime" runat="server" Width="90"></asp:TextBox>
      <asp:Button id="Button1" runat="server" Text="添 加"></asp:Button>
    </asp:Panel>
    <asp:Panel id="PanelDepEdit" runat="server" Visible="False">
      公司名称：<asp:TextBox id="TxtEditName" runat="server" Width="250"></asp:TextBox>
      日期：<asp:TextBox id="TxtEdittime" runat="server" Width="90"></asp:TextBox>
      <asp:Button id="Button2" runat="server" Text="修 改"></asp:Button>
    </asp:Panel>
  </td></tr>
  <tr><td><asp:LinkButton id="LinkDelete" runat="server">删除所选</asp:LinkButton></td></tr>
  <tr><td>
    <asp:DataGrid id="DgCompany" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <PagerStyle Mode="NumericPages"></PagerStyle>
      <Columns>
        <asp:TemplateColumn HeaderText="选择">
          <ItemTemplate><input type="checkbox" name="chkSel" value='<%# DataBinder.Eval(Container.DataItem,"id") %>'></ItemTemplate>
        </asp:TemplateColumn>
        <asp:BoundColumn DataField="CompName" HeaderText="公司名称"></asp:BoundColumn>
        <asp:BoundColumn DataField="Time" HeaderText="日期"></asp:BoundColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="编辑" CommandName="Modify" HeaderText="编辑"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
</table>
</form>
</body>
</html>
