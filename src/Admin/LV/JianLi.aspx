<%@ Page language="c#" Codebehind="JianLi.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.JianLi" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>简历管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<h3>简历管理</h3>
<table cellpadding="4">
  <tr><td>状态：<asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="True">
      <asp:ListItem>全部</asp:ListItem>
      <asp:ListItem>未处理</asp:ListItem>
      <asp:ListItem>待录用</asp:ListItem>
      <asp:ListItem>已录用</asp:ListItem>
    </asp:DropDownList></td></tr>
  <tr><td>姓名：<asp:TextBox id="txtName" runat="server" Width="80"></asp:TextBox><asp:Button id="btnSearchName" runat="server" Text="查找"></asp:Button>
    地区：<asp:TextBox id="txtArea" runat="server" Width="80"></asp:TextBox><asp:Button id="btnSearchArea" runat="server" Text="查找"></asp:Button>
    性别：<asp:DropDownList id="dpSex" runat="server">
      <asp:ListItem>男</asp:ListItem>
      <asp:ListItem>女</asp:ListItem>
    </asp:DropDownList><asp:Button id="btnSex" runat="server" Text="查找"></asp:Button>
    学历：<asp:TextBox id="txtDegree" runat="server" Width="80"></asp:TextBox><asp:Button id="btnDegree" runat="server" Text="查找"></asp:Button></td></tr>
</table>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" CellPadding="4" BorderWidth="1">
  <HeaderStyle BackColor="#DDE6EE"></HeaderStyle>
  <PagerStyle Mode="NumericPages"></PagerStyle>
  <Columns>
    <asp:BoundColumn DataField="JL_ID" HeaderText="编号"></asp:BoundColumn>
    <asp:BoundColumn DataField="JL_Name" HeaderText="姓名"></asp:BoundColumn>
    <asp:BoundColumn DataField="JL_Sex" Visible="False"></asp:BoundColumn>
    <asp:TemplateColumn HeaderText="性别"></asp:TemplateColumn>
    <asp:BoundColumn DataField="JL_BirthDay" HeaderText="出生日期"></asp:BoundColumn>
    <asp:BoundColumn DataField="JL_Home" HeaderText="地区"></asp:BoundColumn>
    <asp:BoundColumn DataField="JL_Degree" HeaderText="学历"></asp:BoundColumn>
    <asp:BoundColumn DataField="JL_Date" HeaderText="投递日期"></asp:BoundColumn>
    <asp:BoundColumn DataField="JL_Static" Visible="False"></asp:BoundColumn>
    <asp:TemplateColumn HeaderText="状态"></asp:TemplateColumn>
    <asp:ButtonColumn CommandName="detail" Text="查看" HeaderText="详细"></asp:ButtonColumn>
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
