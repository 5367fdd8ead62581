/*
 * Drives the public home pages, news lists and articles, footers, pictures and the member log-in
 * box over HTTP through Browser, and checks the returned HTML with regular expressions against the
 * seeded rows. Href and Attr pull one decoded attribute out of a matched tag. FooterTargets
 * resolves footer links against the page's own address, so pages at the root and one folder deep
 * can be compared against the same list. All tests share one running site through the "site"
 * collection. Tests that add articles or members name them through Unique and then search for that
 * name.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Public home pages, news lists and articles, headers/footers, picture controls and the member log-in box.</summary>
[Collection("site")]
public class FrontNewsTests(SiteFixture site)
{
    /// <summary>
    /// Takes the first anchor whose id equals id and returns its decoded href. Returns null when
    /// the anchor has no href or is not on the page: an unmatched Value is empty, so Attr finds
    /// nothing. Tests use the null to tell that a pager link is switched off. The id is spliced
    /// into the pattern unescaped.
    /// </summary>
    static string Href(Page page, string id) =>
        Attr(Regex.Match(page.Html, "<a[^>]*id=\"" + id + "\"[^>]*>").Value, "href");

    /// <summary>
    /// Returns the first value written as name="...", HTML-decoded so that &amp;amp; becomes &amp;,
    /// or null when there is none.
    /// </summary>
    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, name + "=\"([^\"]*)\"");
        return m.Success ? System.Net.WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    /// <summary>Where the footer's links (the last table with the home link) lead, as site paths with query.</summary>
    static List<string> FooterTargets(Page page)
    {
        // Singleline lets the lazy .*? cross line breaks and stop at the first closing td after
        // the footer's home link, so only that cell's links are collected. If the home link is
        // absent, the list is empty.
        var footer = Regex.Match(page.Html, "<a id=\"BottomBar1_linkDefault\".*?</td>", RegexOptions.Singleline).Value;
        // Resolving against page.Url makes "../Default.aspx" seen from /new/ and "Default.aspx"
        // seen from / both come out as /Default.aspx. PathAndQuery keeps ?type=0 and drops host
        // and port.
        return Regex.Matches(footer, "href=\"([^\"]*)\"").Select(m => new Uri(page.Url, m.Groups[1].Value).PathAndQuery).ToList();
    }

    [Fact]
    public void ChineseHomePageShowsTheCatalogBlockMonthAndPictures()
    {
        var page = new Browser(site).Get("/Default.aspx");
        // The lazy match ends at the first closing span, so the assertions below see only what
        // comes before any nested span.
        var blockB = Regex.Match(page.Html, "<span id=\"lblBlockB\">.*?</span>", RegexOptions.Singleline).Value;
        Assert.Contains("公司新闻", blockB);
        Assert.Contains("<a href='new/newList.aspx?type=1'>", blockB);
        Assert.Contains("<a href='new/newContent.aspx?type=1&&id=2'>公司参加春季商品交易会</a>", blockB);
        Assert.Contains("<img src='Admin/PhotoView.aspx?id=2&edition=0'", blockB);
        // DateTime.Now.Month is not zero-padded (3 for March), so the label must hold the bare
        // number from the test machine's clock.
        Assert.Contains("<span id=\"Label1\">" + DateTime.Now.Month + "</span>", page.Html);
        // The pattern needs at least one InstandPhoto entry, each ending in "& " (with a space),
        // before the split call.
        Assert.Matches("var urls = \"(InstandPhoto/[^\"&]+& )+\".split", page.Html);
        Assert.Matches("<span id=\"Label3\">[^<]+</span>", page.Html);
        // The doubled backslash in the C# string is an escaped backslash in the regex, so the src
        // must read ./InstandPhoto followed by a literal backslash.
        Assert.Matches("<img id=\"Image2\" src=\"./InstandPhoto\\\\[^\"]+\"", page.Html);
        Assert.Contains("<a href=\"/Default_e.aspx\">English</a>", page.Html);
    }

    [Fact]
    public void EnglishHomePageReadsTheEnglishDatabase()
    {
        var page = new Browser(site).Get("/Default_e.aspx");
        Assert.Contains("<a href='new/newContent_e.aspx?type=1&&id=1'>Our new website</a>", page.Html);
        Assert.Contains("Company News", page.Html);
        Assert.Contains("<a href='new/newList_e.aspx?type=1'>", page.Html);
        Assert.Contains("Admin/PhotoView.aspx?id=1&edition=1", page.Html);
        Assert.DoesNotContain("公司网站正式开通", page.Html);
        Assert.Contains("<a href=\"/Default.aspx\">中文版</a>", page.Html);
    }

    [Fact]
    public void BlockPictureIsStreamedToVisitors()
    {
        // The first six bytes must be the GIF89a signature, which shows the picture data itself is
        // streamed and not an HTML page.
        var (status, bytes, _) = new Browser(site).GetBytes("/Admin/PhotoView.aspx?id=1&edition=1");
        Assert.Equal(200, (int)status);
        Assert.Equal("GIF89a", System.Text.Encoding.ASCII.GetString(bytes, 0, 6));
    }

    [Fact]
    public void CatalogListShowsItsArticlesNewestFirst()
    {
        var page = new Browser(site).Get("/new/newList.aspx?type=1");
        Assert.Contains("<span id=\"lblTyp\">公司新闻</span>", page.Html);
        int newer = page.Html.IndexOf("<a href='newContent.aspx?type=1&id=2'>公司参加春季商品交易会</a>");
        int older = page.Html.IndexOf("<a href='newContent.aspx?type=1&id=1'>公司网站正式开通</a>");
        // IndexOf gives -1 when absent, so this proves both links are present and the id 2 article
        // comes first. The page HTML is the failure message.
        Assert.True(newer > 0 && older > newer, page.Html);
        Assert.DoesNotContain("小家电市场需求稳步增长", page.Html);
        Assert.Contains("bgcolor='#EFEEEE' class='g12'><a href='newList.aspx?type=1'>公司新闻</a>", page.Html);
    }

    [Fact]
    public void ArticlePagesShowTitlePublisherAndBodyInEachEdition()
    {
        var b = new Browser(site);
        var zh = b.Get("/new/newContent.aspx?type=1&&id=2");
        Assert.Contains("<span id=\"lblTitle\">公司参加春季商品交易会</span>", zh.Html);
        Assert.Contains("<span id=\"lblDep\">市场部</span>", zh.Html);
        Assert.Contains("<span id=\"lblContent\"><p>公司携新产品参加春季商品交易会", zh.Html);
        var en = b.Get("/new/newContent_e.aspx?type=1&&id=1");
        Assert.Contains("<span id=\"lblTitle\">Our new website is online</span>", en.Html);
        Assert.Contains("<span id=\"lblPerson\">Administrator</span>", en.Html);
        Assert.Contains("<p>Our company website is now online.", en.Html);
    }

    [Fact]
    public void PagingReachesTheSecondPageByLinkAndByDropDown()
    {
        // Eleven articles of today in 行业动态 (catalog 2, menu node 28): newest first by id, so the first one
        // added is the eleventh, on page 2.
        var admin = new Browser(site);
        admin.LoginAdmin();
        var prefix = Unique("翻页");
        // The loop runs i from 0 to 10, so titles end in -0 through -10 and the one ending in -0
        // is saved first.
        for (int i = 0; i <= 10; i++)
        {
            var form = admin.Get("/Admin/NewsAdd.aspx?Operid=28");
            admin.Post(form, new Dictionary<string, string>
            {
                ["txtTitle"] = prefix + "-" + i, ["TxtDep"] = "部", ["DdlHot"] = "0", ["EditorContent"] = "<p>x</p>",
            }, button: "cmdSave");
        }
        var b = new Browser(site);
        var first = b.Get("/new/newList.aspx?type=2");
        // The trailing < keeps "-1" from also matching "-10", and keeps "-0<" from matching inside
        // "-10<".
        Assert.Contains(prefix + "-10<", first.Html);
        Assert.DoesNotContain(prefix + "-0<", first.Html);
        Assert.Null(Href(first, "lnkPrev"));
        // Href decodes &amp;, so the expected link is written with a plain &.
        Assert.Equal("/new/newList.aspx?Page=2&type=2", Href(first, "lnkNext"));

        var second = b.Get(Href(first, "lnkNext"));
        Assert.Contains("<span id=\"lblPageCount\">2/", second.Html);
        Assert.Contains(prefix + "-0<", second.Html);
        Assert.DoesNotContain(prefix + "-10<", second.Html);

        // Posts the first page's form back with DdlPage as the event target, the way the
        // drop-down's change would.
        var chosen = b.Post(first, new Dictionary<string, string> { ["DdlPage"] = "2" }, eventTarget: "DdlPage");
        Assert.Contains("<span id=\"lblPageCount\">2/", chosen.Html);
        Assert.Contains(prefix + "-0<", chosen.Html);
        Assert.Contains("<option selected=\"selected\" value=\"2\">第2页</option>", chosen.Html);

        // three deleted leave one page: page 2, picked on the stale first page, shows page 1
        var list = admin.Get("/Admin/TypicCataManage.aspx?OperId=28");
        // Either quote style is accepted around the checkbox value. Group 1 is the article id of a
        // row whose title starts with prefix. Take(3) picks three of the eleven, leaving eight.
        var ids = Regex.Matches(list.Html, "name=\"chkSel\" value=['\"](\\d+)['\"]>\\s*</td><td>" + prefix)
            .Select(m => m.Groups[1].Value).Take(3).ToList();
        Assert.Equal(3, ids.Count);
        admin.Post(list, new Dictionary<string, string> { ["chkSel"] = string.Join(",", ids) }, eventTarget: "LinkDelete");
        var stale = b.Post(first, new Dictionary<string, string> { ["DdlPage"] = "2" }, eventTarget: "DdlPage");
        // The form from the first page still offers page 2, so 1/1 shows the page count is worked
        // out again on the postback.
        Assert.Contains("<span id=\"lblPageCount\">1/1</span>", stale.Html);
    }

    [Fact]
    public void EnglishBoxLogsAMemberInAndOut()
    {
        var name = Unique("box");
        var reg = new Browser(site);
        // Registration runs in its own Browser, so the log-in below starts from a session that has
        // never signed in.
        reg.Post(reg.Get("/WebForm/MebLogin_e.aspx"), new Dictionary<string, string>
            { ["txtMebName"] = name, ["txtPwd"] = "pw1", ["txtPwdSure"] = "pw1" }, button: "btnSure");

        var b = new Browser(site);
        var home = b.Get("/Default_e.aspx");
        // An image button reports a click by posting its .x and .y coordinates, which is how the
        // page knows ImageButton5 was pressed.
        var inside = b.Post(home, new Dictionary<string, string>
        {
            ["LoginBox1$TextBox1"] = name, ["LoginBox1$TextBox2"] = "pw1", ["LoginBox1$ImageButton5.x"] = "1", ["LoginBox1$ImageButton5.y"] = "1",
        });
        Assert.Contains("alert(\"success！\")", inside.Html);
        Assert.Contains("<span id=\"LoginBox1_Label1\">" + name + "</span>", inside.Html);
        // The log-in text box disappearing shows the box has switched to its signed-in view.
        Assert.DoesNotContain("LoginBox1$TextBox1", inside.Html);

        // LinkButton1 is fired through the postback event target, with no fields.
        var outside = b.Post(inside, eventTarget: "LoginBox1$LinkButton1");
        Assert.Contains("name=\"LoginBox1$TextBox1\"", outside.Html);
        Assert.DoesNotContain("LoginBox1_Label1", outside.Html);
        // Fetching the Chinese home page with the same Browser checks that the signed-out state
        // holds on other pages too.
        Assert.Contains("name=\"LoginBox1$TextBox1\"", b.Get("/Default.aspx").Html);
    }

    [Fact]
    public void WrongMemberPasswordShowsTheAlertAndKeepsTheForm()
    {
        var b = new Browser(site);
        var page = b.Post(b.Get("/Default.aspx"), new Dictionary<string, string>
        {
            ["LoginBox1$TextBox1"] = Unique("nobody"), ["LoginBox1$TextBox2"] = "x", ["LoginBox1$ImageButton5.x"] = "1", ["LoginBox1$ImageButton5.y"] = "1",
        });
        Assert.Contains("alert(\"用户名或密码有误！\")", page.Html);
        Assert.Contains("name=\"LoginBox1$TextBox1\"", page.Html);
        Assert.Contains("<a href=\"WebForm/forgetPwd.aspx\">", page.Html);
    }

    [Fact]
    public void RegisterButtonOpensTheRegistrationForm()
    {
        var b = new Browser(site);
        var page = b.Post(b.Get("/Default.aspx"), new Dictionary<string, string>
            { ["LoginBox1$ImageButton6.x"] = "1", ["LoginBox1$ImageButton6.y"] = "1" });
        Assert.Equal("/WebForm/MebLogin.aspx", page.Url.AbsolutePath);
    }

    [Fact]
    public void FootersLinkEverySectionFromTheRootAndOneFolderDeep()
    {
        var b = new Browser(site);
        // Assert.Equal compares these as ordered sequences. The Chinese footer has ten targets and
        // the English one nine, with no about link.
        var zh = new[] { "/Default.aspx", "/new/newList.aspx", "/ProductBag/ProductCenter.aspx", "/ProductBag/HotProShow.aspx",
            "/commercelist.aspx?type=0", "/commercelist.aspx?type=1", "/HR/RecruitInfo.aspx", "/service/service_a.aspx",
            "/about/about_i.aspx", "/Default_e.aspx" };
        var en = new[] { "/Default_e.aspx", "/new/newList_e.aspx", "/ProductBag/ProductCenter_e.aspx", "/ProductBag/HotProShow_e.aspx",
            "/commercelist_e.aspx?type=0", "/commercelist_e.aspx?type=1", "/HR/RecruitInfo_e.aspx", "/service/service_a_e.aspx",
            "/Default.aspx" };
        Assert.Equal(zh, FooterTargets(b.Get("/Default.aspx")));
        // An article page in /new/ must resolve to the same root paths as the home page.
        Assert.Equal(zh, FooterTargets(b.Get("/new/newContent.aspx?type=1&id=1")));
        Assert.Equal(en, FooterTargets(b.Get("/Default_e.aspx")));
        Assert.Equal(en, FooterTargets(b.Get("/new/newList_e.aspx")));
    }

    [Fact]
    public void SubPagePicturesPointUnderTheSiteRoot()
    {
        var b = new Browser(site);
        var page = b.Get("/new/newContent.aspx?type=1&id=1");
        // The src is resolved against the page address in /new/, so it only passes if it leads
        // back under the site root.
        var head = new Uri(page.Url, Attr(Regex.Match(page.Html, "<img id=\"FrontHead1_Image1\"[^>]*>").Value, "src"));
        var bottom = new Uri(page.Url, Attr(Regex.Match(page.Html, "<img id=\"FrontBottom1_Image2\"[^>]*>").Value, "src"));
        Assert.Equal("/InstandPhoto/head.jpg", head.AbsolutePath);
        Assert.StartsWith("/InstandPhoto/", bottom.AbsolutePath);
        // Fetching the resolved head picture must succeed, not just produce the right path.
        Assert.Equal(200, (int)b.GetBytes(head.ToString()).Status);
        // On the subfolder list page each entry must start with a slash and end in "&" with no
        // space, unlike the home page's "& ".
        Assert.Matches("var urls = \"(/InstandPhoto/[^\"&]+&)+\".split", b.Get("/new/newList.aspx").Html);
    }
}
