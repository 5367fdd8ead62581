<%@ Page language="c#" Codebehind="commercelist_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.commercelist_e" %>
<%@ Register TagPrefix="uc1" TagName="TopHeadBar" Src="~/TopHeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Trade</title>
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
            <asp:HyperLink id="lnkFirst" runat="server">First</asp:HyperLink>
            <asp:HyperLink id="lnkPrev" runat="server">Previous</asp:HyperLink>
            <asp:HyperLink id="lnkNext" runat="server">Next</asp:HyperLink>
            <asp:HyperLink id="lnkLast" runat="server">Last</asp:HyperLink>
            Page <asp:Label id="lblPageCount" runat="server"></asp:Label>
            <asp:Label id="lblCount" runat="server"></asp:Label> per page
            <asp:DropDownList id="DdlPage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DdlPage_SelectChange"></asp:DropDownList>
          </td>
        </tr>
      </table>
    </td>
  </tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
