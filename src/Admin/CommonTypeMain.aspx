<%@ Page language="c#" Codebehind="CommonTypeMain.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.CommonTypeMain" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品类别管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" cellpadding="4">
  <tr><td><b>产品类别管理</b>&nbsp;&nbsp;
    <a href="CommonTypeAdd.aspx?CT_ParentID=10&amp;CT_ParentName=%e4%ba%a7%e5%93%81%e4%b8%ad%e5%bf%83" onclick="window.open(this.href,'','width=420,height=260');return false;">添加大类</a></td></tr>
  <tr><td>
    <asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" Width="100%" CellPadding="3" BorderWidth="1">
      <HeaderStyle Font-Bold="True"></HeaderStyle>
      <PagerStyle Mode="NumericPages"></PagerStyle>
      <Columns>
        <asp:BoundColumn DataField="CT_ID" HeaderText="编号"></asp:BoundColumn>
        <asp:BoundColumn DataField="CT_Name" HeaderText="类别名称"></asp:BoundColumn>
        <asp:BoundColumn DataField="CT_Remark" HeaderText="备注"></asp:BoundColumn>
        <asp:BoundColumn DataField="CT_ParentName" HeaderText="父类"></asp:BoundColumn>
        <asp:TemplateColumn HeaderText="修改">
          <ItemTemplate><a href='CommonTypeDetail.aspx?CT_ID=<%# DataBinder.Eval(Container.DataItem,"CT_ID") %>' onclick="window.open(this.href,'','width=420,height=260');return false;">修改</a></ItemTemplate>
        </asp:TemplateColumn>
        <asp:TemplateColumn HeaderText="添加子类">
          <ItemTemplate><a href='CommonTypeAdd.aspx?CT_ParentID=<%# DataBinder.Eval(Container.DataItem,"CT_ID") %>&amp;CT_ParentName=<%# HttpUtility.UrlEncode(DataBinder.Eval(Container.DataItem,"CT_Name").ToString()) %>' onclick="window.open(this.href,'','width=420,height=260');return false;">添加子类</a></ItemTemplate>
        </asp:TemplateColumn>
        <asp:ButtonColumn ButtonType="LinkButton" Text="删除" CommandName="Delete" HeaderText="删除"></asp:ButtonColumn>
      </Columns>
    </asp:DataGrid>
  </td></tr>
</table>
</form>
</body>
</html>
