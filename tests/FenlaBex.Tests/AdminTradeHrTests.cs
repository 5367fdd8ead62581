/*
 * Exercises the back office lists for trade companies, trade notices and job openings as the
 * administrator, then reads each change back on the public pages. Row pulls two things out of a
 * grid row: its checkbox id and the post-back target of its 编辑 link. The id feeds Delete and later
 * detail addresses, and the edit target opens the edit form. AddNotice and AddOpening open the add
 * form by GET and save it with cmdSave, and Listed follows the numbered pager to find a title.
 * Titles come from Unique, so tests sharing the site collection never collide.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Back office: trade companies, trade notices and job openings, read back on the public pages.</summary>
[Collection("site")]
public class AdminTradeHrTests(SiteFixture site)
{
    Browser Admin()
    {
        var b = new Browser(site);
        // Edition "0" is chosen at log-in for every test in this class.
        b.LoginAdmin("0");
        return b;
    }

    /// <summary>The grid row showing <paramref name="text"/>: its checkbox id and the post-back target of its 编辑 link.</summary>
    static (string Id, string Edit) Row(Page page, string text)
    {
        // Matches the chkSel checkbox, then a cell whose text is the escaped text (with or without
        // a link around it), then the first __doPostBack before 编辑. The (?!</tr>) guard keeps that
        // search inside the same row, and quotes may be literal or &#39;.
        var m = Regex.Match(page.Html, "name=\"chkSel\" value='(\\d+)'></td><td>(?:<a [^>]*>)?" + Regex.Escape(text)
            + "(?:</a>)?</td>(?:(?!</tr>).)*__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>编辑</a>", RegexOptions.Singleline);
        // On failure the whole page is printed, so a missing row can be diagnosed from the test
        // output.
        Assert.True(m.Success, "no row with " + text + ":\n" + page.Html);
        return (m.Groups[1].Value, m.Groups[2].Value);
    }

    /// <summary>
    /// chkSel is set to the one given id, which overrides any checked value parsed from the page,
    /// so exactly one row is selected before LinkDelete posts back.
    /// </summary>
    static Page Delete(Browser b, Page list, string id) =>
        b.Post(list, new Dictionary<string, string> { ["chkSel"] = id }, eventTarget: "LinkDelete");

    static Page AddNotice(Browser b, string type, string title, string content, string date = null)
    {
        var fields = new Dictionary<string, string> { ["txtTitle"] = title, ["EditorContent"] = content };
        // TxtEnterTime is sent only when a date is given; otherwise the form's own prefilled value
        // is posted.
        if (date != null) fields["TxtEnterTime"] = date;
        return b.Post(b.Get("/Admin/Trade/TradeAdd.aspx?type=" + type), fields, button: "cmdSave");
    }

    static Page AddOpening(Browser b, string title, string content, string date = null)
    {
        var fields = new Dictionary<string, string> { ["txtTitle"] = title, ["EditorContent"] = content };
        if (date != null) fields["TxtEnterTime"] = date;
        return b.Post(b.Get("/Admin/HR/AddRecruit.aspx"), fields, button: "cmdSave");
    }

    [Fact]
    public void CompanyAddedToInternationalTradeIsListedEditedAndDeleted()
    {
        var b = Admin();
        var name = Unique("国际贸易伙伴");
        var list = b.Get("/Admin/companyManag.aspx?type=1");
        Assert.Contains("国际贸易管理", list.Html);
        // The company is added through Button1 with a fixed date, so the edit form can be checked
        // for that same date.
        list = b.Post(list, new Dictionary<string, string> { ["txtComName"] = name, ["TxtTime"] = "2020-05-06" }, button: "Button1");
        var row = Row(list, name);
        Assert.Contains(name, b.Get("/commercelist.aspx?type=1").Html);
        // A company added under type 1 must not appear on the type 0 public list.
        Assert.DoesNotContain(name, b.Get("/commercelist.aspx?type=0").Html);

        var edit = b.Post(list, eventTarget: row.Edit);
        // The edit form comes prefilled with the stored name and date.
        Assert.Equal(name, edit.Fields["TxtEditName"]);
        Assert.Equal("2020-05-06", edit.Fields["TxtEdittime"]);
        var renamed = name.Replace("伙伴", "企业");
        var saved = b.Post(edit, new Dictionary<string, string> { ["TxtEditName"] = renamed, ["TxtEdittime"] = "2021-01-02" }, button: "Button2");
        Assert.Contains("alert('已成功修改')", saved.Html);
        Assert.Contains("<td>" + renamed + "</td><td>2021-01-02</td>", saved.Html);
        Assert.Contains(renamed, b.Get("/commercelist.aspx?type=1").Html);

        // No chkSel is checked in the parsed fields, so a bare LinkDelete post-back hits the alert
        // for an empty selection.
        Assert.Contains("alert('请至少选择一项')", b.Post(saved, eventTarget: "LinkDelete").Html);
        Assert.DoesNotContain(renamed, Delete(b, saved, row.Id).Html);
        Assert.DoesNotContain(renamed, b.Get("/commercelist.aspx?type=1").Html);
    }

    [Fact]
    public void TradeNoticeIsAddedEditedAndDeleted()
    {
        var b = Admin();
        var title = Unique("贸易通知");
        var list = AddNotice(b, "1", title, "<p>初稿正文</p>", "2020-03-05");
        Assert.Equal("/Admin/Trade/TradeManage.aspx", list.Url.AbsolutePath);
        var row = Row(list, title);
        var link = Regex.Match(list.Html, "<td><a href='([^']+)' target=\"_blank\">" + Regex.Escape(title) + "</a></td><td>2020-03-05</td>");
        // The detail link points two levels up and is still &amp;-encoded in the HTML, with the
        // row's id as its id parameter.
        Assert.Equal("../../commercedetail.aspx?type=1&amp;id=" + row.Id, link.Groups[1].Value);
        // The link is decoded and resolved against the list's address, just as a browser would
        // follow it.
        Assert.Contains("<p>初稿正文</p>", b.Get(new Uri(list.Url, WebUtility.HtmlDecode(link.Groups[1].Value)).ToString()).Html);

        var edit = b.Post(list, eventTarget: row.Edit);
        Assert.Equal("/Admin/Trade/TradeEdit.aspx", edit.Url.AbsolutePath);
        // The edit form carries the stored source, date and body.
        Assert.Equal("FenlaBex", edit.Fields["txtFrom"]);
        Assert.Equal("2020-03-05", edit.Fields["TxtEnterTime"]);
        Assert.Equal("<p>初稿正文</p>", edit.Fields["EditorContent"]);
        var retitled = title.Replace("通知", "公告");
        list = b.Post(edit, new Dictionary<string, string> { ["txtTitle"] = retitled, ["EditorContent"] = "<p>修改后的正文</p>" }, button: "cmdSave");
        // Saving an edit returns to the list with the notice's type in the query.
        Assert.Equal("?type=1", list.Url.Query);
        Assert.Contains(">" + retitled + "</a></td><td>2020-03-05</td>", list.Html);
        var detail = b.Get("/commercedetail.aspx?type=1&id=" + row.Id);
        Assert.Contains(retitled, detail.Html);
        Assert.Contains("<p>修改后的正文</p>", detail.Html);

        Assert.DoesNotContain(retitled, Delete(b, list, row.Id).Html);
        Assert.DoesNotContain(retitled, b.Get("/commercedetail.aspx?type=1&id=" + row.Id).Html);
    }

    /// <summary>The page of the domestic notice list that shows <paramref name="title"/>, or null.</summary>
    static Page Listed(Browser b, string title)
    {
        var page = b.Get("/Admin/Trade/TradeManage.aspx?type=0");
        // Starts on page 1 and, while the title is missing, follows the link whose text is the
        // next page number n (2, 3, …). It returns null when no such link exists, so an absent
        // title ends the walk after the last page.
        for (int n = 2; !page.Html.Contains(">" + title + "<"); n++)
        {
            var link = Regex.Match(page.Html, "__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>" + n + "</a>");
            if (!link.Success) return null;
            page = b.Post(page, eventTarget: link.Groups[1].Value);
        }
        return page;
    }

    [Fact]
    public void NoticePostBacksWithoutASessionGoToTheLoginPageAndChangeNothing()
    {
        const string login = "/Admin/LV/login.aspx";
        var b = Admin();
        var title = Unique("会话通知");
        AddNotice(b, "0", title, "<p>正文</p>");
        var list = Listed(b, title);
        var row = Row(list, title);
        // The add form and the edit form are both opened while the administrator is logged in, and
        // are later posted back from a browser without a session.
        var form = b.Get("/Admin/Trade/TradeAdd.aspx?type=0");
        var edit = b.Post(list, eventTarget: row.Edit);

        // Forms opened while logged in, posted back from a browser whose session holds nothing.
        var visitor = new Browser(site);
        var other = Unique("无会话通知");
        var fields = new Dictionary<string, string> { ["txtTitle"] = other, ["EditorContent"] = "<p>x</p>" };
        Assert.Equal(login, visitor.Post(form, fields, button: "cmdSave").Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(edit, fields, button: "cmdSave").Url.AbsolutePath);
        Assert.Equal(login, Delete(visitor, list, row.Id).Url.AbsolutePath);
        // The refused post-backs added nothing, and the notice that was already there is still
        // listed.
        Assert.Null(Listed(b, other));
        Assert.NotNull(Listed(b, title));
    }

    [Fact]
    public void OpeningAddedAndEditedShowsOnThePublicListAndDetail()
    {
        var b = Admin();
        var title = Unique("招聘职位");
        var list = AddOpening(b, title, "<p>岗位要求</p>");
        Assert.Equal("/Admin/HR/PressingEmployInfo.aspx", list.Url.AbsolutePath);
        var row = Row(list, title);
        Assert.Contains(title, b.Get("/HR/RecruitInfo.aspx").Html);

        var edit = b.Post(list, eventTarget: row.Edit);
        Assert.Equal("<p>岗位要求</p>", edit.Fields["EditorContent"]);
        // The edit form fills the date in as yyyy-MM-dd.
        Assert.Matches("^\\d{4}-\\d{2}-\\d{2}$", edit.Fields["TxtEnterTime"]);
        var retitled = title.Replace("职位", "岗位");
        list = b.Post(edit, new Dictionary<string, string>
            { ["txtTitle"] = retitled, ["txtFrom"] = "人力资源部", ["EditorContent"] = "<p>新的岗位要求</p>" }, button: "cmdSave");
        Assert.Equal("/Admin/HR/PressingEmployInfo.aspx", list.Url.AbsolutePath);
        // Row asserts that the retitled opening is in the list.
        Row(list, retitled);
        Assert.Contains("RecruitDetailInfo.aspx?id=" + row.Id + "'>" + retitled + "<", b.Get("/HR/RecruitInfo.aspx").Html);
        var detail = b.Get("/HR/RecruitDetailInfo.aspx?id=" + row.Id);
        Assert.Contains(retitled, detail.Html);
        Assert.Contains("<p>新的岗位要求</p>", detail.Html);

        Assert.DoesNotContain(retitled, Delete(b, list, row.Id).Html);
        Assert.DoesNotContain(retitled, b.Get("/HR/RecruitInfo.aspx").Html);
    }

    [Fact]
    public void EmptyRequiredFieldsAreRefused()
    {
        var b = Admin();
        var list = b.Get("/Admin/companyManag.aspx?type=0");
        Assert.Contains("alert('公司名称不能为空')",
            b.Post(list, new Dictionary<string, string> { ["txtComName"] = "" }, button: "Button1").Html);
        // The edit form is opened from a company row that is already present in the list, without
        // adding one first.
        var edit = b.Post(list, eventTarget: Row(list, "岭南日用品贸易公司").Edit);
        Assert.Contains("alert('公司名称不能为空')",
            b.Post(edit, new Dictionary<string, string> { ["TxtEditName"] = " " }, button: "Button2").Html);
        Assert.Contains("岭南日用品贸易公司", b.Get("/Admin/companyManag.aspx?type=0").Html);

        var title = Unique("无内容通知");
        var notice = AddNotice(b, "0", title, "");
        Assert.Contains("alert('请输入内容')", notice.Html);
        Assert.DoesNotContain(title, b.Get("/Admin/Trade/TradeManage.aspx?type=0").Html);

        var empty = AddOpening(b, Unique("无内容职位"), "");
        Assert.Contains("alert('请输入内容')", empty.Html);
        // Equal counts of opening and closing script tags check that the page's script blocks are
        // all closed.
        Assert.Equal(Regex.Matches(empty.Html, "<script").Count, Regex.Matches(empty.Html, "</script>").Count);

        // The opening with id 1 is already present; emptying its body is refused, and its public
        // detail is unchanged.
        var opening = b.Get("/Admin/HR/RecruitInfoEdit.aspx?id=1");
        Assert.Contains("alert('请输入内容')",
            b.Post(opening, new Dictionary<string, string> { ["EditorContent"] = "" }, button: "cmdSave").Html);
        Assert.Contains("招聘销售经理", b.Get("/HR/RecruitDetailInfo.aspx?id=1").Html);
    }

    [Theory]
    [InlineData("notices", "/Admin/Trade/TradeManage.aspx?type=0")]
    [InlineData("openings", "/Admin/HR/PressingEmployInfo.aspx")]
    public void SecondPageOfALongListOpens(string kind, string listPath)
    {
        var b = Admin();
        var prefix = Unique("翻页" + kind);
        // Eleven items are added so the list runs onto a second page.
        for (int i = 0; i < 11; i++)
            if (kind == "notices") AddNotice(b, "0", prefix + i, "<p>x</p>", "2001-01-01");
            else AddOpening(b, prefix + i, "<p>x</p>", "2001-01-01");
        var first = b.Get(listPath);
        Assert.Contains("<span>1</span>", first.Html);
        var link = Regex.Match(first.Html, "__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>2</a>");
        Assert.True(link.Success, "page 1 links page 2:\n" + first.Html);
        var second = b.Post(first, eventTarget: link.Groups[1].Value);
        Assert.Contains("<span>2</span>", second.Html);
        var firstIds = Regex.Matches(first.Html, "name=\"chkSel\" value='(\\d+)'").Select(m => m.Groups[1].Value);
        var secondIds = Regex.Matches(second.Html, "name=\"chkSel\" value='(\\d+)'").Select(m => m.Groups[1].Value).ToList();
        Assert.NotEmpty(secondIds);
        // Page 2 must list rows, and none of them may repeat an id from page 1.
        Assert.Empty(secondIds.Intersect(firstIds));
    }
}
