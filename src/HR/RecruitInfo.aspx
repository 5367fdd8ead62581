<%@ Page language="c#" Codebehind="RecruitInfo.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.HR.RecruitInfo" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar" Src="~/HeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>人力资源 - 招聘信息</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar id="HeadBar1" runat="server"></uc1:HeadBar>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="180" valign="top">
      <table width="88%" border="0" cellspacing="3" cellpadding="0">
        <tr><td height="22" align="center"><a href="RecruitInfo.aspx">招聘信息</a></td></tr>
        <tr><td height="22" align="center"><a href="RecruiMethod.aspx">应聘方式</a></td></tr>
      </table>
    </td>
    <td valign="top">
      <b>招聘信息</b>
      <asp:DataList id="DataList1" runat="server" Width="100%">
        <ItemTemplate>
          <table width="100%" border="0" cellspacing="0" cellpadding="2">
            <tr>
              <td><a href='RecruitDetailInfo.aspx?id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><%# DataBinder.Eval(Container.DataItem,"Title") %></a>
                <font color="red"><%# DataBinder.Eval(Container.DataItem,"state") %></font></td>
              <td width="90" align="right"><%# DataBinder.Eval(Container.DataItem,"Time","{0:yyyy-MM-dd}") %></td>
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
