<%@ Page language="c#" Codebehind="../NewList.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.newList" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FrontHead" Src="~/WebForm/FrontHead.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FrontRight" Src="~/WebForm/FrontRight.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>新闻中心</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<uc1:FrontHead id="FrontHead1" runat="server"></uc1:FrontHead>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="170" valign="top"><b>新闻分类</b><asp:Label id="lblNavigator" runat="server"></asp:Label></td>
    <td valign="top">
      <b>新闻中心 &gt; <asp:Label id="lblTyp" runat="server"></asp:Label></b>
      <asp:Label id="lblHidden" runat="server" Visible="False"></asp:Label>
      <asp:DataList id="DataList1" runat="server" Width="100%">
        <ItemTemplate>
          <a href='newContent.aspx?type=<%# DataBinder.Eval(Container.DataItem,"Catalogid") %>&id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title"))) %></a>
          <font color="red"><%# DataBinder.Eval(Container.DataItem,"state") %></font>
          (<%# DataBinder.Eval(Container.DataItem,"Time") %>)
        </ItemTemplate>
      </asp:DataList>
      <p align="center">
        <asp:HyperLink id="lnkFirst" runat="server">首页</asp:HyperLink>
        <asp:HyperLink id="lnkPrev" runat="server">上一页</asp:HyperLink>
        <asp:HyperLink id="lnkNext" runat="server">下一页</asp:HyperLink>
        <asp:HyperLink id="lnkLast" runat="server">尾页</asp:HyperLink>
        页次：<asp:Label id="lblPageCount" runat="server"></asp:Label>
        每页<asp:Label id="lblCount" runat="server"></asp:Label>条
        <asp:DropDownList id="DdlPage" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DdlPage_SelectChange"></asp:DropDownList>
      </p>
    </td>
    <td width="160" valign="top"><uc1:FrontRight id="FrontRight1" runat="server"></uc1:FrontRight></td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
<uc1:SubBottomBar id="SubBottomBar1" runat="server"></uc1:SubBottomBar>
</form>
</body>
</html>
