<%@ Page language="c#" Codebehind="ProductType.aspx.cs" AutoEventWireup="false" Inherits="FenlaBex.ProductBag.ProductType" %>
<%@ Register TagPrefix="uc1" TagName="TopHeadBar" Src="~/TopHeadBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="BottomBar" Src="~/BottomBar.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ProductMenu" Src="ProductMenu.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN" >
<html>
<head>
<title>产品列表</title>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body>
<form id="Form1" method="post" runat="server">
<%-- not HeadBar: its Page.DataBind() would empty the breadcrumb on the paging post-backs --%>
<uc1:TopHeadBar id="TopHeadBar1" runat="server"></uc1:TopHeadBar>
<table width="760" align="center" cellpadding="4">
  <tr>
    <td width="180" valign="top"><uc1:ProductMenu id="ProductMenu1" runat="server"></uc1:ProductMenu></td>
    <td valign="top">
      <asp:Repeater id="navigator" runat="server">
      <ItemTemplate>
      当前位置：<a href="ProductCenter.aspx">产品中心</a> &gt; <a href='ProductType.aspx?Catalog=<%# DataBinder.Eval(Container.DataItem,"Catalog") %>'><%# DataBinder.Eval(Container.DataItem,"ParentName") %></a> &gt; <%# DataBinder.Eval(Container.DataItem,"ChildName") %>
      </ItemTemplate>
      </asp:Repeater>
      <hr>
      <asp:Repeater id="repeater1" runat="server">
      <ItemTemplate>
      <table width="100%" cellpadding="4">
        <tr>
          <td width="120"><a href='ProductComment.aspx?ProductID=<%# DataBinder.Eval(Container.DataItem,"ProductID") %>'><img src='<%# DataBinder.Eval(Container.DataItem,"ProductImg") %>' width="100" height="100" border="0"></a></td>
          <td valign="top">
          <asp:Repeater id="repeater2" runat="server">
          <ItemTemplate>
            产品名称：<a href='ProductComment.aspx?ProductID=<%# DataBinder.Eval(Container.DataItem,"ProductID") %>'><%# DataBinder.Eval(Container.DataItem,"ProductName") %></a><br>
            包装：<%# DataBinder.Eval(Container.DataItem,"PPack") %><br>
            产量：<%# DataBinder.Eval(Container.DataItem,"POutput") %><br>
            付款方式：<%# DataBinder.Eval(Container.DataItem,"PPayment") %>
          </ItemTemplate>
          </asp:Repeater>
          </td>
        </tr>
      </table>
      </ItemTemplate>
      </asp:Repeater>
      <hr>
      共<asp:Label id="lblRecordCount" runat="server"></asp:Label>个产品&nbsp;
      第<asp:Label id="lblCurrentPage" runat="server"></asp:Label>/<asp:Label id="lblPageCount" runat="server"></asp:Label>页&nbsp;
      <asp:LinkButton id="lbnFirstPage" runat="server" CommandName="first" OnCommand="Page_OnClick">首页</asp:LinkButton>
      <asp:LinkButton id="lbnPrevPage" runat="server" CommandName="prev" OnCommand="Page_OnClick">上一页</asp:LinkButton>
      <asp:LinkButton id="lbnNextPage" runat="server" CommandName="next" OnCommand="Page_OnClick">下一页</asp:LinkButton>
      <asp:LinkButton id="lbnLastPage" runat="server" CommandName="last" OnCommand="Page_OnClick">尾页</asp:LinkButton>
    </td>
  </tr>
</table>
<uc1:BottomBar id="BottomBar1" runat="server"></uc1:BottomBar>
</form>
</body>
</html>
