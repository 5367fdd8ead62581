/*
 * Checks the trade-notice lists, recruitment pages and workers' life page against seeded rows.
 * Each trade type must list only its own companies, and paging by link or by drop-down must keep
 * that type. Out-of-range page numbers must be brought back to a page that exists. The recruitment
 * theory follows each list's link to its detail page. The last tests check the résumé-form links
 * and that the seeded pictures are served.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

[Collection("site")]
public class FrontTradeHrTests(SiteFixture site)
{
    [Fact]
    public void TradeTypesListTheirOwnCompanies()
    {
        var b = new Browser(site);
        // Type 0 and type 1 must be disjoint: each company appears under one type only.
        var domestic = b.Get("/commercelist.aspx?type=0");
        Assert.Contains("<span id=\"lblPlace\">国内贸易</span>", domestic.Html);
        Assert.Contains("岭南日用品贸易公司", domestic.Html);
        Assert.DoesNotContain("环球进出口贸易公司", domestic.Html);
        var international = b.Get("/commercelist.aspx?type=1");
        Assert.Contains("环球进出口贸易公司", international.Html);
        Assert.DoesNotContain("岭南日用品贸易公司", international.Html);
        var english = b.Get("/commercelist_e.aspx?type=1");
        // The label text is compared letter for letter with what the page writes.
        Assert.Contains("<span id=\"lblPlace\">Interational Trade</span>", english.Html);
        Assert.Contains("Global Import and Export Corp.", english.Html);
        Assert.DoesNotContain("East China Trading Co., Ltd.", english.Html);
    }

    [Fact]
    public void NextPageOfDomesticTradeStaysDomestic()
    {
        var b = new Browser(site);
        var first = b.Get("/commercelist.aspx?type=0");
        // Needs page 1 of type 0 to have more rows than one page holds. The href is HTML-encoded
        // and is decoded before it is requested.
        var next = Regex.Match(first.Html, "id=\"lnkNext\" href=\"([^\"]*)\"");
        Assert.True(next.Success, "page 1 of 国内贸易 has a next link");
        var second = b.Get(WebUtility.HtmlDecode(next.Groups[1].Value));
        Assert.Equal(HttpStatusCode.OK, second.Status);
        Assert.Contains("<span id=\"lblPlace\">国内贸易</span>", second.Html);
        // Matches the page-count label, for example 2/3.
        Assert.Contains(">2/", second.Html);
        Assert.DoesNotContain("环球进出口贸易公司", second.Html);
    }

    [Fact]
    public void PagePickerShowsTheChosenPageOfTheSameType()
    {
        var b = new Browser(site);
        var first = b.Get("/commercelist.aspx?type=0");
        var second = b.Post(first, new Dictionary<string, string> { ["DdlPage"] = "2" }, eventTarget: "DdlPage");
        Assert.Contains(">2/", second.Html);
        Assert.Contains("<span id=\"lblPlace\">国内贸易</span>", second.Html);
        // The first-page link must carry type=0. &amp; is how the ampersand appears inside the
        // attribute.
        Assert.Matches("id=\"lnkFirst\" href=\"[^\"]*Page=1&amp;type=0\"", second.Html);
    }

    [Theory]
    [InlineData("/new/newList.aspx?type=1&Page=")]
    [InlineData("/new/newList_e.aspx?type=1&Page=")]
    [InlineData("/commercelist.aspx?type=0&Page=")]
    [InlineData("/commercelist_e.aspx?type=1&Page=")]
    [InlineData("/HR/RecruitInfo.aspx?Page=")]
    [InlineData("/HR/RecruitInfo_e.aspx?Page=")]
    public void StalePageNumberShowsTheNearestPage(string list)
    {
        var b = new Browser(site);
        // The backreference \1 demands equal numbers, so page 99 must land on the last page, for
        // example 3/3, while page 0 must give page 1.
        Assert.Matches("<span id=\"lblPageCount\">(\\d+)/\\1</span>", b.Get(list + "99").Html);
        Assert.Contains("<span id=\"lblPageCount\">1/", b.Get(list + "0").Html);
    }

    [Fact]
    public void TradeNoticeShowsTitleAndBody()
    {
        var page = new Browser(site).Get("/commercedetail.aspx?type=1&id=2");
        Assert.Contains("寻求海外代理合作", page.Html);
        Assert.Contains("<p>公司产品出口多个国家和地区，现寻求海外代理合作伙伴。</p>", page.Html);
    }

    [Theory]
    [InlineData("/HR/RecruitInfo.aspx", "招聘销售经理", "RecruitDetailInfo.aspx", "大专以上学历")]
    [InlineData("/HR/RecruitInfo_e.aspx", "Sales manager", "RecruitDetailInfo_e.aspx", "three years of sales experience")]
    public void ListedOpeningLinksToItsDetail(string list, string title, string detailPage, string body)
    {
        var b = new Browser(site);
        var page = b.Get(list);
        // Both the page name and the title are escaped because they contain regex metacharacters
        // such as the dot.
        var link = Regex.Match(page.Html, "<a href='(" + Regex.Escape(detailPage) + "\\?id=\\d+)'>" + Regex.Escape(title) + "</a>");
        Assert.True(link.Success, "the list links the opening to its detail");
        // The captured link is relative to /HR/, so the folder is prefixed by hand.
        var detail = b.Get("/HR/" + link.Groups[1].Value);
        Assert.Contains(title, detail.Html);
        Assert.Contains(body, detail.Html);
    }

    [Fact]
    public void HowToApplyLinksToTheResumeForm()
    {
        var b = new Browser(site);
        Assert.Contains("href=\"../WebForm/JianLiInfo.aspx\"", b.Get("/HR/RecruiMethod.aspx").Html);
        Assert.Contains("href=\"../WebForm/JianLiInfo_e.aspx\"", b.Get("/HR/RecruiMethod_e.aspx").Html);
    }

    [Fact]
    public void WorkersLifeShowsSeededCaptionsAndPictures()
    {
        var b = new Browser(site);
        var page = b.Get("/about/about_i.aspx");
        foreach (var caption in new[] { "员工运动会", "新年联欢会", "技能培训" })
            Assert.Contains(caption, page.Html);
        // The C# escapes yield ..\photo\worker1.jpg, with backslashes exactly as the page writes
        // them. The file itself is then fetched with slashes.
        Assert.Contains("src=\"..\\photo\\worker1.jpg\"", page.Html);
        Assert.Contains("document.embeds['Video1'].src=", page.Html);
        Assert.Equal(HttpStatusCode.OK, b.GetBytes("/photo/worker1.jpg").Status);
    }
}
