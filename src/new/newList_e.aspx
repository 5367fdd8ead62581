<%@ Page language="c#" Codebehind="../newList_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.newList_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FrontRight_e1" Src="~/WebForm/FrontRight_e1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>News</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar1" runat="server"></uc1:HeadBar_e>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="170" valign="top"><b>News Categories</b><asp:Label id="lblNavigator" runat="server"></asp:Label></td>
    <td valign="top">
      <b>News &gt; <asp:Label id="lblTyp" runat="server"></asp:Label></b>
      <asp:Label id="lblHidden" runat="server" Visible="False"></asp:Label>
      <asp:DataList id="DataList1" runat="server" Width="100%">
        <ItemTemplate>
          <a href='newContent_e.aspx?type=<%# DataBinder.Eval(Container.DataItem,"Catalogid") %>&id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title"))) %></a>
          <font color="red"><%# DataBinder.Eval(Container.DataItem,"state") %></font>
          (<%# DataBinder.Eval(Container.DataItem,"Time") %>)
        </ItemTemplate>
      </asp:DataList>
      <p align="center">
        <asp:HyperLink id="lnkFirst" runat="server">First</asp:HyperLink>
        <asp:HyperLink id="lnkPrev" runat="server">Previous</asp:HyperLink>
        <asp:HyperLink id="lnkNext" runat="server">Next</asp:HyperLink>
        <asp:HyperLink id="lnkLast" runat="server">Last</asp:HyperLink>
        Page: <asp:Label id="lblPageCount" runat="server"></asp:Label>
        <asp:Label id="lblCount" runat="server"></asp:Label> per page
        <asp:DropDownList id="DdlPage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DdlPage_SelectChange"></asp:DropDownList>
      </p>
    </td>
    <td width="160" valign="top"><uc1:FrontRight_e1 id="FrontRight1" runat="server"></uc1:FrontRight_e1></td>
  </tr>
</table>
<uc1:BottomBar_e id="BottomBar1" runat="server"></uc1:BottomBar_e>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
