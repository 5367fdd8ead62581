<%@ Page language="c#" Codebehind="../NewsEdit.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.NewsEdit" ValidateRequest="false" %>
<%@ Register TagPrefix="CE" Namespace="CuteEditor" Assembly="CuteEditor" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>内容编辑</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<script type="text/javascript" src="../js/calendar.js"></script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="lblHidden" runat="server" Visible="False"></asp:Label>
<asp:Label id="lblOperid" runat="server" Visible="False"></asp:Label>
<asp:Label id="lblid" runat="server" Visible="False"></asp:Label>
<table width="100%" cellpadding="4">
  <tr><td colspan="2"><b><asp:Label id="lblInfo" runat="server"></asp:Label></b></td></tr>
  <tr><td width="80">标　　题：</td><td><asp:TextBox id="txtTitle" runat="server" Width="400"></asp:TextBox>
    <asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题" Display="Dynamic">请输入标题</asp:RequiredFieldValidator></td></tr>
  <tr><td>部　　门：</td><td><asp:TextBox id="TxtDep" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="TxtDep" ErrorMessage="请输入部门" Display="Dynamic">请输入部门</asp:RequiredFieldValidator></td></tr>
  <tr><td>发 布 人：</td><td><asp:TextBox id="TxtPressPerson" runat="server"></asp:TextBox>
    <asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="TxtPressPerson" ErrorMessage="请输入发布人" Display="Dynamic">请输入发布人</asp:RequiredFieldValidator></td></tr>
  <tr><td>热点新闻：</td><td><asp:DropDownList id="DdlHot" runat="server">
      <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
      <asp:ListItem Value="1">是</asp:ListItem>
    </asp:DropDownList></td></tr>
  <tr><td>发布日期：</td><td><asp:TextBox id="TxtEnterTime" runat="server"></asp:TextBox></td></tr>
  <tr><td valign="top">内　　容：</td><td><CE:Editor id="EditorContent" runat="server" Width="600" Height="400"></CE:Editor></td></tr>
  <tr><td colspan="2" align="center"><asp:Button id="cmdSave" runat="server" Text="保 存"></asp:Button> <asp:Button id="cmdBack" runat="server" Text="返 回" CausesValidation="False"></asp:Button></td></tr>
</table>
</form>
</body>
</html>
