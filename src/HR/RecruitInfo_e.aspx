<%@ Page language="c#" Codebehind="RecruitInfo_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.HR.RecruitInfo_e" %>
<%@ Register TagPrefix="uc1" TagName="HeadBar_e" Src="~/UserControl/HeadBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SubBottomBar" Src="~/UserControl/SubBottomBar.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Jobs</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:HeadBar_e id="HeadBar_e1" runat="server"></uc1:HeadBar_e>
<table width="778" border="0" cellspacing="0" cellpadding="4" align="center">
  <tr>
    <td width="180" valign="top">
      <table width="88%" border="0" cellspacing="3" cellpadding="0">
        <tr><td height="22" align="center"><a href="RecruitInfo_e.aspx">Job Openings</a></td></tr>
        <tr><td height="22" align="center"><a href="RecruiMethod_e.aspx">How to Apply</a></td></tr>
      </table>
    </td>
    <td valign="top">
      <b>Job Openings</b>
      <asp:DataList id="DataList1" runat="server" Width="100%">
        <ItemTemplate>
          <table width="100%" border="0" cellspacing="0" cellpadding="2">
            <tr>
              <td><a href='RecruitDetailInfo_e.aspx?id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><%# DataBinder.Eval(Container.DataItem,"Title") %></a>
                <font color="red"><%# DataBinder.Eval(Container.DataItem,"state") %></font></td>
              <td width="90" align="right"><%# DataBinder.Eval(Container.DataItem,"Time","{0:yyyy-MM-dd}") %></td>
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
