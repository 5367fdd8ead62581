<%@ Page language="c#" Codebehind="ProductType_e.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductType_e" %>
<%@ Register TagPrefix="uc1" TagName="TopHeadBar" Src="~/TopHeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar_e" Src="~/BottomBar_e.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ProductMenu_e" Src="ProductMenu_e.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>Products List</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<%-- not HeadBar: its Page.DataBind() would empty the breadcrumb on the paging post-backs --%>
<uc1:TopHeadBar id="TopHeadBar1" runat="server"></uc1:TopHeadBar>
<table width="760" align="center" cellpadding="4">
  <tr>
    <td width="180" valign="top"><uc1:ProductMenu_e id="ProductMenu1" runat="server"></uc1:ProductMenu_e></td>
    <td valign="top">
      <asp:Repeater id="navigator" runat="server">
      <ItemTemplate>
      Location: <a href="ProductCenter_e.aspx">Products Center</a> &gt; <a href='ProductType_e.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"Catalog") %>'><%# DataBinder.Eval(Container.DataItem,"ParentName") %></a> &gt; <%# DataBinder.Eval(Container.DataItem,"ChildName") %>
      </ItemTemplate>
      </asp:Repeater>
      <hr>
      <asp:Repeater id="repeater1" runat="server">
      <ItemTemplate>
      <table width="100%" cellpadding="4">
        <tr>
          <td width="120"><a href='ProductComment_e.aspx?ProductID=<%# DataBinder.Eval(Container.DataItem,"ProductID") %>'><img src='<%# DataBinder.Eval(Container.DataItem,"ProductImg") %>' width="100" height="100" border="0"></a></td>
          <td valign="top">
          <asp:Repeater id="repeater2" runat="server">
          <ItemTemplate>
            Name: <a href='ProductComment_e.aspx?ProductID=<%# DataBinder.Eval(Container.DataItem,"ProductID") %>'><%# DataBinder.Eval(Container.DataItem,"ProductName") %></a><br>
            Packing: <%# DataBinder.Eval(Container.DataItem,"PPack") %><br>
            Output: <%# DataBinder.Eval(Container.DataItem,"POutput") %><br>
            Payment: <%# DataBinder.Eval(Container.DataItem,"PPayment") %>
          </ItemTemplate>
          </asp:Repeater>
          </td>
        </tr>
      </table>
      </ItemTemplate>
      </asp:Repeater>
      <hr>
      <asp:Label id="lblRecordCount" runat="server"></asp:Label> products&nbsp;
      Page <asp:Label id="lblCurrentPage" runat="server"></asp:Label>/<asp:Label id="lblPageCount" runat="server"></asp:Label>&nbsp;
      <asp:LinkButton id="lbnFirstPage" runat="server" CommandName="first" OnCommand="Page_OnClick">First</asp:LinkButton>
      <asp:LinkButton id="lbnPrevPage" runat="server" CommandName="prev" OnCommand="Page_OnClick">Prev</asp:LinkButton>
      <asp:LinkButton id="lbnNextPage" runat="server" CommandName="next" OnCommand="Page_OnClick">Next</asp:LinkButton>
      <asp:LinkButton id="lbnLastPage" runat="server" CommandName="last" OnCommand="Page_OnClick">Last</asp:LinkButton>
    </td>
  </tr>
</table>
<uc1:BottomBar_e id="BottomBar_e1" runat="server"></uc1:BottomBar_e>
</form>
</body>
</html>
