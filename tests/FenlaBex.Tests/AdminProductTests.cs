/*
 * Drives the product side of the back office over HTTP and checks the results on admin and public
 * pages. Helpers create categories under the product root (id 10), walk the paged category grid to
 * find a row, add products, and read ids, post-back targets and span texts out of the HTML. Most
 * tests create a fresh catalog with one sub-category so their counts and lists are isolated. Later
 * steps depend on ids read from earlier pages: category ids come from the grid, and product ids
 * come from the filtered product list. Uploaded photos, pictures and videos are fetched back by
 * URL to check they are stored, and also that they are removed after deletion.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Back office: product categories, products, their photos and video, the placeholder pages.</summary>
[Collection("site")]
public class AdminProductTests(SiteFixture site)
{
    /// <summary>
    /// Fixed bytes uploaded as a product picture and then compared byte for byte with what the site
    /// serves back.
    /// </summary>
    static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs=");

    /// <summary>
    /// Unlike the news tests, no menu page is needed here. Logging in to edition 0 is enough.
    /// </summary>
    Browser Admin()
    {
        var b = new Browser(site);
        b.LoginAdmin("0");
        return b;
    }

    /// <summary>
    /// Returns the span's inner text with HTML entities decoded, or an empty string when no span
    /// has that id.
    /// </summary>
    static string Span(Page page, string id) =>
        WebUtility.HtmlDecode(Regex.Match(page.Html, "<span id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

    /// <summary>The first post-back target in <paramref name="html"/> that starts with <paramref name="prefix"/>.</summary>
    static string Target(string html, string prefix) =>
        Regex.Match(html, "__doPostBack\\(&#39;(" + Regex.Escape(prefix) + "[^&]*)&#39;").Groups[1].Value;

    /// <summary>The category list's row naming <paramref name="name"/>, walking the grid's pages; null when absent.</summary>
    static (Page Page, string Row) CategoryRow(Browser b, string name)
    {
        var page = b.Get("/Admin/CommonTypeMain.aspx?var=10");
        for (int i = 0; i < 20; i++)
        {
            var row = Regex.Matches(page.Html, "<tr>\\s*<td>\\d+</td>.*?</tr>", RegexOptions.Singleline)
                .Select(m => m.Value).FirstOrDefault(r => r.Contains("<td>" + name + "</td>"));
            if (row != null) return (page, row);
            var pager = Regex.Match(page.Html, "<td colspan=\"7\">(.*?)</td>", RegexOptions.Singleline).Groups[1].Value;
            var next = Regex.Match(pager, "<span>\\d+</span>.*?__doPostBack\\(&#39;([^&]+)&#39;", RegexOptions.Singleline);
            if (!next.Success) return (page, null);
            page = b.Post(page, eventTarget: next.Groups[1].Value);
        }
        return (page, null);
    }

    /// <summary>
    /// CT_ParentName is sent as a placeholder, and only the parent id matters to the tests.
    /// TextBox2 is the name and TextBox3 the remark.
    /// </summary>
    static Page AddCategory(Browser b, string parentId, string name) =>
        b.Post(b.Get("/Admin/CommonTypeAdd.aspx?CT_ParentID=" + parentId + "&CT_ParentName=x"),
            new Dictionary<string, string> { ["TextBox2"] = name, ["TextBox3"] = "备注" + name }, button: "Button1");

    static string CategoryId(Browser b, string name)
    {
        var row = CategoryRow(b, name).Row;
        Assert.True(row != null, "category list lacks " + name);
        // The first numeric cell in a category row is its id.
        return Regex.Match(row, "<td>(\\d+)</td>").Groups[1].Value;
    }

    /// <summary>A new top-level category with one sub-category: (catalog id, type id).</summary>
    static (string Catalog, string Type) NewCatalogAndType(Browser b)
    {
        string top = Unique("大类"), sub = Unique("子类");
        // Parent 10 is the product root. The sub-category is then added under the new catalog's
        // id.
        AddCategory(b, "10", top);
        var catalog = CategoryId(b, top);
        AddCategory(b, catalog, sub);
        return (catalog, CategoryId(b, sub));
    }

    static Page AddProduct(Browser b, string catalog, string type, string name, (string, byte[])? image = null)
    {
        // Choosing the catalog first makes the form post back, so the type drop-down is filled for
        // that catalog before the product is submitted.
        var form = b.Post(b.Get("/Admin/ProductAdd.aspx"), new Dictionary<string, string> { ["catalog"] = catalog }, eventTarget: "catalog");
        var fields = new Dictionary<string, string>
            { ["txbName"] = name, ["txbOutput"] = "每月100件", ["txbDescription"] = "描述" + name, ["chkHotFlag"] = "on" };
        // With no type, the field is left out and the product is filed directly under the catalog.
        if (type != null) fields["type"] = type;
        return b.Post(form, fields, button: "btnAdd",
            files: image == null ? null : new Dictionary<string, (string, byte[])> { ["File1"] = image.Value });
    }

    /// <summary>ProductMain with <paramref name="catalog"/> chosen in its drop-down.</summary>
    static Page ProductList(Browser b, string catalog) =>
        b.Post(b.Get("/Admin/ProductMain.aspx"), new Dictionary<string, string> { ["catalog"] = catalog }, eventTarget: "catalog");

    static string ProductId(Page list, string name)
    {
        // Takes the first ProductDetail link after the name cell, which belongs to that product's
        // row.
        var m = Regex.Match(list.Html, "<td>" + Regex.Escape(name) + "</td>.*?ProductDetail\\.aspx\\?P_ID=(\\d+)", RegexOptions.Singleline);
        Assert.True(m.Success, "product list lacks " + name);
        return m.Groups[1].Value;
    }

    [Fact]
    public void CategoriesAddSubRenameAndDelete()
    {
        var b = Admin();
        string top = Unique("大类"), sub = Unique("子类"), renamed = Unique("改名");
        Assert.Contains("window.opener.location.reload()", AddCategory(b, "10", top).Html);
        var (list, row) = CategoryRow(b, top);
        var id = Regex.Match(row, "<td>(\\d+)</td>").Groups[1].Value;
        // Top-level ids are 10 followed by two digits.
        Assert.Matches("^10\\d\\d$", id);
        Assert.Contains("<td>产品中心</td>", row);

        // the row's own "add a sub-category" link
        var addLink = WebUtility.HtmlDecode(Regex.Match(row, "href='(CommonTypeAdd\\.aspx[^']*)'").Groups[1].Value);
        var form = b.Get("/Admin/" + addLink);
        // The sub-category form shows the parent's name in TextBox1.
        Assert.Equal(top, form.Fields["TextBox1"]);
        b.Post(form, new Dictionary<string, string> { ["TextBox2"] = sub }, button: "Button1");
        var subRow = CategoryRow(b, sub).Row;
        // A sub-category id starts with its parent's id. For example, parent 1012 gives an id
        // beginning 1012.
        Assert.StartsWith(id, Regex.Match(subRow, "<td>(\\d+)</td>").Groups[1].Value);
        Assert.Contains("<td>" + top + "</td>", subRow);

        var edit = b.Get("/Admin/" + Regex.Match(row, "href='(CommonTypeDetail\\.aspx\\?CT_ID=\\d+)'").Groups[1].Value);
        Assert.Equal(top, edit.Fields["TextBox2"]);
        b.Post(edit, new Dictionary<string, string> { ["TextBox2"] = renamed, ["TextBox3"] = "新备注" }, button: "Button1");
        (list, row) = CategoryRow(b, renamed);
        Assert.Contains("<td>新备注</td>", row);
        Assert.Contains("<td>" + renamed + "</td>", CategoryRow(b, sub).Row); // the parent column follows

        // The first DataGrid1$ post-back in the row is its delete link. The sub-category must
        // disappear along with its parent.
        b.Post(list, eventTarget: Target(row, "DataGrid1$"));
        Assert.Null(CategoryRow(b, renamed).Row);
        Assert.Null(CategoryRow(b, sub).Row);
    }

    [Fact]
    public void TakenCategoryNameIsRefused()
    {
        var b = Admin();
        // Category 1001 already carries this name, so the add is refused. No reload script is sent
        // back.
        var page = AddCategory(b, "1001", "厨房小家电");
        Assert.Contains("该类名已存在", Span(page, "Label2"));
        Assert.DoesNotContain("reload()", page.Html);
    }

    [Fact]
    public void ProductAddedWithImageListsInMainAndPublicList()
    {
        var b = Admin();
        var (catalog, type) = NewCatalogAndType(b);
        var name = Unique("产品");
        Assert.Contains("已成功添加新产品", AddProduct(b, catalog, type, name, ("pic.gif", Gif)).Html);

        var list = ProductList(b, catalog);
        // The record count follows the catalog chosen, so a new catalog with one product shows 1.
        Assert.Equal("1", Span(list, "lblRecordCount")); // counts follow the chosen catalog
        // The stored path uses backslashes, so they are turned into slashes before the URL is
        // checked and resolved against the list page.
        var img = Regex.Match(list.Html, "<img src='([^']*)'[^>]*></td>\\s*<td>" + name).Groups[1].Value.Replace('\\', '/');
        Assert.Matches("^\\.\\./Uploads/.+\\.gif$", img);
        var file = b.GetBytes(new Uri(list.Url, img).AbsolutePath);
        Assert.Equal(HttpStatusCode.OK, file.Status);
        Assert.Equal(Gif, file.Bytes);

        var pub = b.Get("/ProductBag/ProductType.aspx?Catalog=" + catalog + "&Type=" + type);
        Assert.Contains(">" + name + "</a>", pub.Html);
    }

    [Fact]
    public void ProductEditShowsOnPublicPage()
    {
        var b = Admin();
        var (catalog, type) = NewCatalogAndType(b);
        var name = Unique("产品");
        AddProduct(b, catalog, type, name);
        var id = ProductId(ProductList(b, catalog), name);

        var form = b.Get("/Admin/ProductDetail.aspx?P_ID=" + id);
        Assert.Equal(name, form.Fields["txbName"]);
        Assert.Equal(type, form.Fields["type"]);
        // An apostrophe in the name checks that quotes survive the save exactly once.
        var renamed = "O'Neil " + Unique("改");
        var saved = b.Post(form, new Dictionary<string, string> { ["txbName"] = renamed, ["txbDescription"] = "新的描述" },
            button: "btnAdd", files: new Dictionary<string, (string, byte[])> { ["File1"] = ("new.jpg", Gif) });
        Assert.Contains("已成功修改产品信息", saved.Html);

        var pub = b.Get("/ProductBag/ProductComment.aspx?ProductID=" + id);
        Assert.Equal(renamed, Span(pub, "lblName")); // quotes doubled once, not twice
        Assert.Equal("新的描述", Span(pub, "lblDescription"));
        // In the admin list the new .jpg picture path still appears with backslashes, just before
        // the renamed product.
        Assert.Matches("Uploads\\\\[^']+\\.jpg'[^>]*></td>\\s*<td>" + Regex.Escape(renamed), ProductList(b, catalog).Html);
    }

    [Fact]
    public void ProductPhotosAddAndDelete()
    {
        var b = Admin();
        var (catalog, type) = NewCatalogAndType(b);
        var name = Unique("产品");
        AddProduct(b, catalog, type, name);
        var id = ProductId(ProductList(b, catalog), name);

        var page = b.Post(b.Get("/Admin/HotProductPhoto.aspx?P_ID=" + id), button: "btnAdd",
            files: new Dictionary<string, (string, byte[])> { ["FileImg1"] = ("photo.jpg", Gif) });
        Assert.Equal(name, Span(page, "lblProduct"));
        // A photo row lists photo id, product id, then the stored path.
        var src = Regex.Match(page.Html, "<td>\\d+</td><td>" + id + "</td><td>([^<]+)</td>").Groups[1].Value;
        Assert.Matches("^\\.\\.\\\\photo\\\\.+\\.jpg$", src);
        // src[9..] drops the 9-character prefix ..\photo\ and leaves the file name.
        Assert.Equal(HttpStatusCode.OK, b.GetBytes("/photo/" + src[9..]).Status);
        Assert.Contains("src=\"" + src + "\"", b.Get("/ProductBag/HotProShow.aspx?ProductID=" + id).Html);

        // The first DataGrid1$ target on the page is the delete link of the only photo.
        b.Post(page, eventTarget: Target(page.Html, "DataGrid1$"));
        Assert.DoesNotContain(src, b.Get("/Admin/HotProductPhoto.aspx?P_ID=" + id).Html);
        Assert.DoesNotContain(src, b.Get("/ProductBag/HotProShow.aspx?ProductID=" + id).Html);
        // Deleting the row must also remove the file, so it now returns 404.
        Assert.Equal(HttpStatusCode.NotFound, b.GetBytes("/photo/" + src[9..]).Status);
    }

    [Fact]
    public void ProductVideoAddReplaceAndDelete()
    {
        var b = Admin();
        var (catalog, type) = NewCatalogAndType(b);
        var name = Unique("产品");
        AddProduct(b, catalog, type, name);
        var id = ProductId(ProductList(b, catalog), name);
        // Reads the video source that the page's script assigns, or an empty string when none is
        // set.
        string Video(Page p) => Regex.Match(p.Html, "getElementById\\('Video1'\\)\\.src='([^']*)'").Groups[1].Value;

        var form = b.Get("/Admin/HotProductVideo.aspx?P_ID=" + id);
        Assert.Equal(name, Span(form, "lblProduct"));
        // With no video yet, the button carries the add label. Once a video exists it switches to
        // the modify label.
        Assert.Contains("value=\"确定添加\"", form.Html);
        Assert.Contains("添加视频成功", b.Post(form, button: "btnOK",
            files: new Dictionary<string, (string, byte[])> { ["FileVideo"] = ("clip.wmv", [1, 2, 3]) }).Html);
        var first = Video(b.Get("/ProductBag/HotProShow.aspx?ProductID=" + id));
        Assert.Matches("^\\.\\./Video/.+\\.wmv$", first);
        // first[9..] drops the 9-character ../Video/ prefix.
        Assert.Equal(new byte[] { 1, 2, 3 }, b.GetBytes("/Video/" + first[9..]).Bytes);

        form = b.Get("/Admin/HotProductVideo.aspx?P_ID=" + id);
        Assert.Contains("value=\"确定修改\"", form.Html);
        Assert.Equal(first, Video(form));
        Assert.Contains("更新视频成功", b.Post(form, button: "btnOK",
            files: new Dictionary<string, (string, byte[])> { ["FileVideo"] = ("clip.swf", [4]) }).Html);
        var second = Video(b.Get("/ProductBag/HotProShow.aspx?ProductID=" + id));
        Assert.Matches("^\\.\\./Video/.+\\.swf$", second);

        Assert.Contains("删除视频成功", b.Post(b.Get("/Admin/HotProductVideo.aspx?P_ID=" + id), button: "btnDelete").Html);
        Assert.Equal("", Video(b.Get("/ProductBag/HotProShow.aspx?ProductID=" + id)));
        Assert.Contains("value=\"确定添加\"", b.Get("/Admin/HotProductVideo.aspx?P_ID=" + id).Html);
    }

    [Fact]
    public void ProductDeleteRemovesItFromMainAndPublicList()
    {
        var b = Admin();
        var (catalog, type) = NewCatalogAndType(b);
        var name = Unique("产品");
        AddProduct(b, catalog, type, name);
        var list = ProductList(b, catalog);
        ProductId(list, name);

        // The first Reapter1$ target is the delete link of the only product in this catalog.
        list = b.Post(list, eventTarget: Target(list.Html, "Reapter1$"));
        Assert.DoesNotContain(name, list.Html);
        Assert.Equal("0", Span(list, "lblRecordCount"));
        Assert.DoesNotContain(name, b.Get("/ProductBag/ProductType.aspx?Catalog=" + catalog + "&Type=" + type).Html);
    }

    [Fact]
    public void ProductsFiledStraightUnderACatalogAreListedAndDeleted()
    {
        var b = Admin();
        var top = Unique("大类");
        AddCategory(b, "10", top);
        var catalog = CategoryId(b, top);
        string kept = Unique("产品"), gone = Unique("产品");
        AddProduct(b, catalog, null, kept);
        AddProduct(b, catalog, null, gone);
        var list = ProductList(b, catalog);
        Assert.Equal("2", Span(list, "lblRecordCount"));
        var id = ProductId(list, gone);

        list = b.Post(list, eventTarget: Target(list.Html, "Reapter1$"));
        Assert.Equal("1", Span(list, "lblRecordCount"));
        ProductId(list, kept);
        // The detail page of a deleted product must still answer OK rather than fail.
        Assert.Equal(HttpStatusCode.OK, b.Get("/Admin/ProductDetail.aspx?P_ID=" + id).Status); // a stale edit link
    }

    [Fact]
    public void ProductNameIsRequired()
    {
        // 1001 and 100101 are a catalog and type that already exist.
        var page = AddProduct(Admin(), "1001", "100101", "");
        Assert.Contains(">请输入产品名称</span>", page.Html);
    }

    [Fact]
    public void NonImageUploadIsRefused()
    {
        var b = Admin();
        var name = Unique("产品");
        var page = AddProduct(b, "1001", "100101", name, ("notes.txt", [65]));
        Assert.Equal("上传图片格式不对!", Span(page, "Label2"));
        // The refused product must not have been stored.
        Assert.DoesNotContain(name, b.Get("/Admin/ProductMain.aspx").Html);
    }

    [Fact]
    public void PlaceholderPagesNeedLoginAndShowTheirTree()
    {
        var anon = new Browser(site);
        // Both placeholder pages must redirect an anonymous visitor to the login page.
        Assert.EndsWith("/Admin/LV/login.aspx", anon.Get("/Admin/ProductSetupHot.aspx").Url.AbsolutePath);
        Assert.EndsWith("/Admin/LV/login.aspx", anon.Get("/Admin/ProductTypeTree.aspx").Url.AbsolutePath);

        var b = Admin();
        Assert.Contains("id=\"DropDownList1\"", b.Get("/Admin/ProductSetupHot.aspx").Html);
        var tree = b.Get("/Admin/ProductTypeTree.aspx");
        Assert.Matches("<li>产品管理<ul>\\s*<li><a href=\"CommonTypeMain\\.aspx\\?var=10\">产品类别管理</a></li>", tree.Html);
    }
}
