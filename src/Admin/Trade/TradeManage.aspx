<%@ Page language="c#" Codebehind="../../TypicTradeManage.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.DomesticTrade" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>贸易信息管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b><asp:Label id="lblInfo" runat="server"></asp:Label></b>
    <asp:Label id="lblType" runat="server" Visible="False"></asp:Label></td></tr>
  <tr><td><asp:HyperLink id="hylinkadd" runat="server">添加信息</asp:HyperLink>&nbsp;
    <asp:LinkButton id="LinkDelete" runat="server">删除所选</asp:LinkButton></td></tr>
  <tr><td>
    <asp:DataGrid id="dgGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <PagerStyle Mode="NumericPages"></PagerStyle>
      <Columns>
        <asp:TemplateColumn HeaderText="选择">
          <ItemTemplate><input type="checkbox" name="chkSel" value='<%# DataBinder.Eval(Container.DataItem,"id") %>'></ItemTemplate>
        </asp:TemplateColumn>
        <asp:TemplateColumn HeaderText="标题">
          <ItemTemplate><a href='../../commercedetail.aspx?type=<%# DataBinder.Eval(Container.DataItem,"Type") %>&amp;id=<%# DataBinder.Eval(Container.DataItem,"id") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Title") %></a></ItemTemplate>
        </asp:TemplateColumn>
        <asp:BoundColumn DataField="Time" HeaderText="日期"></asp:BoundColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="编辑" CommandName="Modify" HeaderText="编辑"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
</table>
</form>
</body>
</html>
