<%@ Page language="c#" Codebehind="commerce.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.commerce" %>
<%@ Register TagPrefix="uc1" TagName="TopHeadBar" Src="~/TopHeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>贸易</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:TopHeadBar id="TopHeadBar1" runat="server"></uc1:TopHeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="180" valign="top"><asp:Label id="lblNavigator" runat="server"></asp:Label></td>
    <td valign="top">
      <b><asp:Label id="lblPlace" runat="server"></asp:Label></b><asp:Label id="lblType" runat="server" Visible="False"></asp:Label>
      <asp:DataList id="DataList1" runat="server" Width="100%">
        <ItemTemplate>
          <table width="100%" border="0" cellspacing="0" cellpadding="2">
            <tr>
              <td><%# DataBinder.Eval(Container.DataItem,"CompName") %></td>
              <td width="90" align="right"><%# DataBinder.Eval(Container.DataItem,"Time") %></td>
            </tr>
          </table>
        </ItemTemplate>
      </asp:DataList>
      <table width="100%" border="0" cellspacing="0" cellpadding="2">
        <tr>
          <td align="center">
            <asp:HyperLink id="lnkFirst" runat="server">首页</asp:HyperLink>
            <asp:HyperLink id="lnkPrev" runat="server">上一页</asp:HyperLink>
            <asp:HyperLink id="lnkNext" runat="server">下一页</asp:HyperLink>
            <asp:HyperLink id="lnkLast" runat="server">尾页</asp:HyperLink>
            第<asp:Label id="lblPageCount" runat="server"></asp:Label>页
            每页<asp:Label id="lblCount" runat="server"></asp:Label>条
            <asp:DropDownList id="DdlPage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DdlPage_SelectChange"></asp:DropDownList>
          </td>
        </tr>
      </table>
    </td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
