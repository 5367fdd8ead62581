<%@ Page language="c#" Codebehind="PressingEmployInfo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.HR.PressingEmployInfo" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>招聘信息管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b>招聘信息管理</b></td></tr>
  <tr><td><asp:HyperLink id="hylinkadd" runat="server">发布招聘信息</asp:HyperLink>&nbsp;
    <asp:LinkButton id="LinkDelete" runat="server">删除所选</asp:LinkButton></td></tr>
  <tr><td>
    <asp:DataGrid id="dgGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <PagerStyle Mode="NumericPages"></PagerStyle>
      <Columns>
        <asp:TemplateColumn HeaderText="选择">
          <ItemTemplate><input type="checkbox" name="chkSel" value='<%# DataBinder.Eval(Container.DataItem,"id") %>'></ItemTemplate>
        </asp:TemplateColumn>
        <asp:BoundColumn DataField="Title" HeaderText="标题"></asp:BoundColumn>
        <asp:BoundColumn DataField="Time" HeaderText="日期" DataFormatString="{0:yyyy-MM-dd}"></asp:BoundColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="编辑" CommandName="Modify" HeaderText="编辑"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
</table>
</form>
</body>
</html>
