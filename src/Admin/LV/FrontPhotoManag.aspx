<%@ Page language="c#" Codebehind="FrontPhotoManag.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.Admin.LV.FrontPhotoManag" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>首页图片管理</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<h3>首页图片管理</h3>
<table cellpadding="4" style="border:1px solid #9ab;">
  <tr><td colspan="2">上传图片：<input type="file" id="UpPhotoes" runat="server">
    放入：<asp:DropDownList id="Dropdownlist1" runat="server">
      <asp:ListItem>右侧月度推荐图片</asp:ListItem>
      <asp:ListItem>底端产品中心图片</asp:ListItem>
    </asp:DropDownList>
    <asp:Button id="AddPhoto" runat="server" Text="上 传"></asp:Button></td></tr>
  <tr><td colspan="2">图片库：<asp:DropDownList id="ModuleList" runat="server" AutoPostBack="True">
      <asp:ListItem>右侧月度推荐图片</asp:ListItem>
      <asp:ListItem>底端产品中心图片</asp:ListItem>
    </asp:DropDownList></td></tr>
  <tr><td valign="top"><asp:ListBox id="txtAllPic" runat="server" Rows="12" Width="220"></asp:ListBox></td>
    <td valign="top">
      <asp:ImageButton id="btnSee" runat="server" ImageUrl="../../images/view.gif" AlternateText="查看" ToolTip="查看" Width="60" Height="20" BorderWidth="1"></asp:ImageButton><br><br>
      <asp:ImageButton id="btnDelete" runat="server" ImageUrl="../../images/delete.gif" AlternateText="删除" ToolTip="删除" Width="60" Height="20" BorderWidth="1"></asp:ImageButton><br><br>
      <asp:Panel id="Panel1" runat="server">右侧月度推荐图片在“右侧图片管理”中选择。</asp:Panel>
      <asp:Button id="btnChangeRight" runat="server" Text="右侧图片管理"></asp:Button>
      <asp:Panel id="Panel2" runat="server" Visible="False">选中一张图片设为首页底端图片。</asp:Panel>
      <asp:Button id="btnChange" runat="server" Text="设为底端图片" Visible="False"></asp:Button>
      <asp:Button id="btnPreView" runat="server" Text="预 览" Visible="False"></asp:Button>
    </td></tr>
</table>
<asp:Panel id="Panel3" runat="server" Visible="False">
  <p><asp:Image id="Image5" runat="server"></asp:Image></p>
  <asp:Button id="btnClose" runat="server" Text="关 闭"></asp:Button>
</asp:Panel>
</form>
</body>
</html>
