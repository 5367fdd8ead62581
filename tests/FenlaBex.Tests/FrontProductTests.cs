/*
 * Checks the public product pages of both editions against the seeded catalog, its type and the
 * hot product. Most tests are theories run with "" and with "_e", the suffix being spliced into
 * every page name. Span and ImgSrc read a control's decoded text or picture source. Tests follow
 * links found on one page to the next, so a broken link fails the test. The hot-product test that
 * clears the hot flags restores them in finally, because the data is shared by all tests.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>The public product pages in ProductBag/, both editions ("" Chinese, "_e" English), on the
/// seeded catalog 1001, its type 100101 and the seeded hot product.</summary>
[Collection("site")]
public class FrontProductTests(SiteFixture site)
{
    /// <summary>
    /// Lazy Singleline match up to the first closing span. A missing span gives "", because a
    /// failed match's group value is empty.
    /// </summary>
    static string Span(Page page, string id) =>
        WebUtility.HtmlDecode(Regex.Match(page.Html, "<span id=\"" + id + "\">(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

    /// <summary>
    /// Takes the first img tag carrying that id wherever it sits in the tag, then its src. A
    /// missing tag or src gives "".
    /// </summary>
    static string ImgSrc(Page page, string id)
    {
        var tag = Regex.Match(page.Html, "<img[^>]*id=\"" + id + "\"[^>]*>").Value;
        return WebUtility.HtmlDecode(Regex.Match(tag, "src=\"([^\"]*)\"").Groups[1].Value);
    }

    [Theory]
    [InlineData("")]
    [InlineData("_e")]
    public void CentreListsTheSeededCatalogWithItsType(string e)
    {
        var page = new Browser(site).Get("/ProductBag/ProductCenter" + e + ".aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        // The catalog-only link has no second parameter, so no &amp; is expected here, unlike the
        // type link below.
        Assert.Contains("href='ProductType" + e + ".aspx?Catalog=1001'", page.Html);
        // the nested RepeaterSub, filled by the ItemDataBound handler (the English page's was never wired)
        Assert.Contains("href='ProductType" + e + ".aspx?Catalog=1001&amp;Type=100101'", page.Html);
    }

    [Theory]
    [InlineData("")]
    [InlineData("_e")]
    public void TypeListShowsItsProductLinkingToTheProductPage(string e)
    {
        var browser = new Browser(site);
        var list = browser.Get("/ProductBag/ProductType" + e + ".aspx?Catalog=1001&Type=100101");
        Assert.Equal(HttpStatusCode.OK, list.Status);
        // Group 1 is the link target and group 2 the visible product name, still HTML-encoded,
        // which is why it is decoded before comparing with lblName.
        var link = Regex.Match(list.Html, "<a href='(ProductComment" + e + "\\.aspx\\?ProductID=\\d+)'>([^<]+)</a>");
        Assert.True(link.Success, list.Html);
        // [1-9] requires a nonzero first digit, so the count is at least 1.
        Assert.Matches("<span id=\"lblRecordCount\">[1-9]", list.Html);
        // the catalog alone lists its types' products too (P_Type_ID like '1001%')
        var catalog = browser.Get("/ProductBag/ProductType" + e + ".aspx?Catalog=1001");
        // The exact anchor found on the type list must also appear on the catalog-only list.
        Assert.Contains(link.Value, catalog.Html);

        var product = browser.Get("/ProductBag/" + link.Groups[1].Value);
        Assert.Equal(HttpStatusCode.OK, product.Status);
        Assert.Equal(WebUtility.HtmlDecode(link.Groups[2].Value), Span(product, "lblName"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("_e")]
    public void PagingAOnePageListStaysOnItWithItsBreadcrumb(string e)
    {
        var browser = new Browser(site);
        var list = browser.Get("/ProductBag/ProductType" + e + ".aspx?Catalog=1001&Type=100101");
        // The type holds one page of products, so the next-page link must render disabled, without
        // an href.
        Assert.Contains("<span id=\"lblPageCount\">1</span>", list.Html);
        // the paging buttons are set after the page count is known
        Assert.Contains("<a id=\"lbnNextPage\" class=\"aspNetDisabled\">", list.Html);
        // Asking for the last page of a one-page list must leave the current page at 1 and still
        // list products.
        var last = browser.Post(list, eventTarget: "lbnLastPage");
        Assert.Equal(HttpStatusCode.OK, last.Status);
        Assert.Contains("<span id=\"lblCurrentPage\">1</span>", last.Html);
        Assert.Matches("ProductComment" + e + "\\.aspx\\?ProductID=\\d+", last.Html);
        Assert.Contains("</a> &gt; <a href='ProductType" + e + ".aspx?Catalog=1001'>", last.Html); // breadcrumb, not menu
    }

    [Theory]
    [InlineData("")]
    [InlineData("_e")]
    public void ProductPageShowsTheBreadcrumbOfItsOwnEdition(string e)
    {
        var browser = new Browser(site);
        var list = browser.Get("/ProductBag/ProductType" + e + ".aspx?Catalog=1001&Type=100101");
        // If no product link is found, id is "" and the request still goes out. The NotEqual on
        // the name then fails.
        var id = Regex.Match(list.Html, "ProductComment" + e + "\\.aspx\\?ProductID=(\\d+)").Groups[1].Value;
        var page = browser.Get("/ProductBag/ProductComment" + e + ".aspx?ProductID=" + id);
        var name = Span(page, "lblName");
        Assert.NotEqual("", name);
        // GetNavigatorInfo from the same database as the product: catalog > type > this product's name
        Assert.Matches("<a href='ProductType" + e + "\\.aspx\\?Catalog=1001'>[^<]+</a> &gt; <a href='ProductType" + e
            + "\\.aspx\\?Catalog=1001&amp;Type=100101'>[^<]+</a> &gt; " + Regex.Escape(name), page.Html);
    }

    [Theory]
    [InlineData("")]
    [InlineData("_e")]
    public void ProductMenuListsCatalogsAndTypes(string e)
    {
        var page = new Browser(site).Get("/ProductBag/ProductComment" + e + ".aspx?ProductID=1");
        // Group 1 is the menu body, from the bold ProductCenter link to the next closing table.
        var menu = Regex.Match(page.Html, "<b><a href=\"ProductCenter" + e + "\\.aspx\">[^<]+</a></b>(.*?)</table>",
            RegexOptions.Singleline).Groups[1].Value;
        Assert.Contains("href='ProductType" + e + ".aspx?Catalog=1001'", menu);
        Assert.Contains("href='ProductType" + e + ".aspx?Catalog=1001&amp;Type=100101'", menu);
    }

    [Theory]
    [InlineData("")]
    [InlineData("_e")]
    public void HotPageShowsTheHotProductsPhotosAndVideo(string e)
    {
        var browser = new Browser(site);
        var page = browser.Get("/ProductBag/HotProShow" + e + ".aspx");
        Assert.Equal(HttpStatusCode.OK, page.Status);
        // The first hot product link on the page. Its id is requested explicitly further down.
        var hot = Regex.Match(page.Html, "href='HotProShow" + e + "\\.aspx\\?ProductID=(\\d+)'");
        Assert.True(hot.Success, page.Html);
        // with no ProductID the first hot product is shown: its photo first, then default pictures
        var photo = ImgSrc(page, "Image1").Replace('\\', '/');
        Assert.Contains("/photo/", photo);
        Assert.Equal(HttpStatusCode.OK, browser.GetBytes(new Uri(page.Url, photo).AbsolutePath).Status);
        var blank = ImgSrc(page, "Image8").Replace('\\', '/');
        Assert.EndsWith("hotprd_picdefault.gif", blank);
        Assert.Equal(HttpStatusCode.OK, browser.GetBytes(new Uri(page.Url, blank).AbsolutePath).Status);
        Assert.NotEqual("", Span(page, "lblPName"));
        Assert.Matches("getElementById\\('Video1'\\)\\.src='\\.\\./Video/[^']+'", page.Html);

        var chosen = browser.Get("/ProductBag/HotProShow" + e + ".aspx?ProductID=" + hot.Groups[1].Value);
        // The first hot link is taken to be the product shown by default, so asking for it by id
        // must give the same Image1.
        Assert.Equal(ImgSrc(page, "Image1"), ImgSrc(chosen, "Image1"));
    }

    [Fact]
    public void HotPageOpensWhileNoProductIsHot()
    {
        var admin = new Browser(site);
        // "0" picks the Chinese edition of the administration pages.
        admin.LoginAdmin("0");
        // Distinct because a product can be linked more than once on the page. This list is both
        // what gets cleared and what gets restored.
        var hot = Regex.Matches(admin.Get("/ProductBag/HotProShow.aspx").Html, "HotProShow\\.aspx\\?ProductID=(\\d+)'")
            .Select(m => m.Groups[1].Value).Distinct().ToList();
        // null leaves chkHotFlag unticked and "on" ticks it. Each save must show the success
        // message, or the assertion fails inside the loop.
        void SetHot(string id, string on) => Assert.Contains("已成功修改产品信息", admin.Post(admin.Get("/Admin/ProductDetail.aspx?P_ID=" + id),
            new Dictionary<string, string> { ["chkHotFlag"] = on }, button: "btnAdd").Html);
        try
        {
            // Clears every hot flag so the page is opened with no hot product at all. The finally
            // block puts them back even when an assertion fails.
            hot.ForEach(id => SetHot(id, null));
            var page = admin.Get("/ProductBag/HotProShow.aspx");
            Assert.Equal(HttpStatusCode.OK, page.Status);
            Assert.DoesNotContain("ProductID=", page.Html);
        }
        finally { hot.ForEach(id => SetHot(id, "on")); }
    }
}
