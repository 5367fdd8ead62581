/*
 * Drives the back office through HTTP the way an admin would, and checks each change on both the
 * admin pages and the public pages. Helpers at the top post the WebForms forms (catalog add,
 * article add) and use regular expressions to pull menu ids, catalog ids and post-back targets out
 * of the returned HTML. Tests chain these helpers: add a catalog, read its menu id, add an article
 * under it, then follow the ids into the public list and article pages. Home blocks and the chosen
 * style are site-wide state, so the tests that change them save the prior value and restore it in
 * a finally block.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Back office: news catalogs, articles, home page blocks and style.</summary>
[Collection("site")]
public class AdminNewsTests(SiteFixture site)
{
    /// <summary>Logs in and opens the menu frame, which sets the session flag the catalog page needs.</summary>
    Browser Admin(string edition = "0")
    {
        // Each call builds a separate browser, so tests never share a session or its cookies.
        var b = new Browser(site);
        b.LoginAdmin(edition);
        // The menu request must come after login. The catalog page's session flag is only set once
        // the menu has been served.
        b.Get("/Admin/Menu.aspx");
        return b;
    }

    /// <summary>
    /// Reads the catalog page first so the post carries that page's form state, then submits the
    /// name through Button1.
    /// </summary>
    static Page AddCatalog(Browser b, string name) =>
        b.Post(b.Get("/Admin/PrefixManage.aspx"), new Dictionary<string, string> { ["txtCatName"] = name }, button: "Button1");

    /// <summary>The menu entry of a catalog: its menu id and link.</summary>
    static (string OperId, string Url) MenuNode(Browser b, string name)
    {
        var menu = b.Get("/Admin/Menu.aspx");
        // Matches a tree-script entry d.add('menu id','parent','name','url','…','main') for this
        // exact name. Group 1 is the menu id and group 2 the link. The name is escaped so its
        // characters match literally.
        var m = Regex.Match(menu.Html, "d\\.add\\('(\\d+)','\\d+','" + Regex.Escape(name) + "','([^']*)','[^']*','main'\\)");
        // On failure the whole menu HTML goes into the message to show which nodes exist.
        Assert.True(m.Success, "menu lacks " + name + ":\n" + menu.Html);
        return (m.Groups[1].Value, m.Groups[2].Value);
    }

    static string CatalogId(Page publicList, string name)
    {
        // The optional _e lets the same pattern find catalogs on the English list (newList_e.aspx)
        // as well as the Chinese one. The trailing '<' stops a longer name that starts with this
        // one from matching.
        var m = Regex.Match(publicList.Html, "newList(?:_e)?\\.aspx\\?type=(\\d+)'>" + Regex.Escape(name) + "<");
        Assert.True(m.Success, "public list lacks " + name);
        return m.Groups[1].Value;
    }

    static Page AddArticle(Browser b, string operId, string title, string content, string hot = "0", string date = null)
    {
        // The add form is opened with the catalog's menu id, which is how the new article gets
        // attached to that catalog.
        var form = b.Get("/Admin/NewsAdd.aspx?Operid=" + operId);
        var fields = new Dictionary<string, string>
            { ["txtTitle"] = title, ["TxtDep"] = "市场部", ["DdlHot"] = hot, ["EditorContent"] = content };
        // TxtEnterTime is sent only when a date is given. Otherwise the form's own value is
        // posted, and the edit test relies on an explicit date to check that it survives.
        if (date != null) fields["TxtEnterTime"] = date;
        return b.Post(form, fields, button: "cmdSave");
    }

    /// <summary>The table row that shows <paramref name="text"/>.</summary>
    static string Row(Page page, string text) =>
        Regex.Matches(page.Html, "<tr[^>]*>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline)
            .Select(m => m.Value).FirstOrDefault(r => r.Contains(text)) ?? throw new Xunit.Sdk.XunitException("no row with " + text + ":\n" + page.Html);

    /// <summary>The post-back target of the link <paramref name="linkText"/> in the grid row showing <paramref name="rowText"/>.</summary>
    static string RowLink(Page page, string rowText, string linkText)
    {
        // The post-back argument can be quoted with a plain ' or with the encoded &#39;, so both
        // are accepted. Example: __doPostBack('DataGrid1$ctl02$ctl00','')">编辑</a> yields
        // DataGrid1$ctl02$ctl00.
        var m = Regex.Match(Row(page, rowText), "__doPostBack\\((?:'|&#39;)([^'&]+)(?:'|&#39;)[^>]*>" + Regex.Escape(linkText) + "</a>");
        Assert.True(m.Success, "no " + linkText + " link in the row with " + rowText);
        return m.Groups[1].Value;
    }

    [Fact]
    public void AddedCatalogShowsInTheMenuAndOnThePublicList()
    {
        var b = Admin();
        var name = Unique("新闻类别");
        var page = AddCatalog(b, name);
        Assert.Contains(name, page.Html);
        // The response must tell the menu frame to reload, or the new node would not appear until
        // a manual refresh.
        Assert.Contains("menu.location.reload()", page.Html);
        var node = MenuNode(b, name);
        Assert.Equal("TypicCataManage.aspx?OperId=" + node.OperId, node.Url);
        // Following the menu link must open that catalog's own management page.
        Assert.Contains(name + "管理", b.Get("/Admin/" + node.Url).Html);
        CatalogId(b.Get("/new/newList.aspx"), name);
    }

    [Fact]
    public void TakenOrEmptyCatalogNameIsRefused()
    {
        var b = Admin();
        var name = Unique("重名类别");
        AddCatalog(b, name);
        var again = AddCatalog(b, name);
        Assert.Contains("alert('该类别已经存在')", again.Html);
        // After the refused duplicate, the name must still appear exactly once in the list.
        Assert.Single(Regex.Matches(again.Html, ">" + Regex.Escape(name) + "<"));
        Assert.Contains("alert('类别名称不能为空')", AddCatalog(b, "").Html);
    }

    [Fact]
    public void CatalogIsRenamedAndHidden()
    {
        var b = Admin();
        var name = Unique("改名前");
        var list = AddCatalog(b, name);
        // Clicking the row's edit link re-renders that grid row with an input box and a state
        // drop-down.
        var edit = b.Post(list, eventTarget: RowLink(list, name, "编辑"));
        // The edit box is the input whose current value is the old name. Its generated control
        // name is read back so the post can address it.
        var box = Regex.Match(edit.Html, "<input[^>]*value=\"" + Regex.Escape(name) + "\"[^>]*>").Value;
        var boxName = Regex.Match(box, "name=\"([^\"]+)\"").Groups[1].Value;
        var state = Regex.Match(edit.Html, "<select[^>]*name=\"([^\"]+DdlEditState)\"").Groups[1].Value;
        var renamed = name.Replace("改名前", "改名后");
        var saved = b.Post(edit, new Dictionary<string, string> { [boxName] = renamed, [state] = "-1" },
            eventTarget: RowLink(edit, "DdlEditState", "更新"));
        Assert.DoesNotContain(name, saved.Html);
        Assert.Contains(">隐藏<", Row(saved, renamed));
        // A renamed, hidden catalog still keeps its menu node.
        MenuNode(b, renamed);
    }

    [Fact]
    public void EmptyCatalogIsDeletedWithItsMenuNode()
    {
        var b = Admin();
        var name = Unique("待删类别");
        var list = AddCatalog(b, name);
        var after = b.Post(list, eventTarget: RowLink(list, name, "删除"));
        Assert.DoesNotContain(name, after.Html);
        // Deleting the catalog must also remove its entry from the menu.
        Assert.DoesNotContain(name, b.Get("/Admin/Menu.aspx").Html);
    }

    [Fact]
    public void CatalogWithArticlesCannotBeDeleted()
    {
        var b = Admin();
        var name = Unique("有文类别");
        AddCatalog(b, name);
        AddArticle(b, MenuNode(b, name).OperId, Unique("文章"), "<p>正文</p>");
        var list = b.Get("/Admin/PrefixManage.aspx");
        var after = b.Post(list, eventTarget: RowLink(list, name, "删除"));
        Assert.Contains("alert('该类别下有内容存在,请先清空内容再删除')", after.Html);
        // After the refused delete, the menu node must still be there.
        MenuNode(b, name);
    }

    [Fact]
    public void AddedArticleShowsOnThePublicPages()
    {
        var b = Admin();
        var name = Unique("文章类别");
        AddCatalog(b, name);
        var operId = MenuNode(b, name).OperId;
        var title = Unique("新文章");
        var list = AddArticle(b, operId, title, "<p>文章正文" + title + "</p>", hot: "1");
        // A successful save redirects to the catalog's article list.
        Assert.Equal("/Admin/TypicCataManage.aspx", list.Url.AbsolutePath);
        Assert.Contains(title, list.Html);
        var cid = CatalogId(b.Get("/new/newList.aspx"), name);
        var publicList = b.Get("/new/newList.aspx?type=" + cid);
        // The article id comes from the public list's link to that title. An empty id means no
        // link was found.
        var id = Regex.Match(publicList.Html, "id=(\\d+)[^>]*>" + Regex.Escape(title)).Groups[1].Value;
        Assert.NotEqual("", id);
        Assert.Contains("<p>文章正文" + title + "</p>", b.Get("/new/newContent.aspx?type=" + cid + "&id=" + id).Html);
        Assert.Contains(title, b.Get("/new/newList.aspx?type=0").Html);
    }

    [Fact]
    public void EmptyArticleFieldsAreRefused()
    {
        var b = Admin();
        var name = Unique("空文类别");
        AddCatalog(b, name);
        var operId = MenuNode(b, name).OperId;
        var title = Unique("无内容");
        var empty = AddArticle(b, operId, title, "");
        Assert.Contains("alert('请输入内容')", empty.Html);
        // Script opening and closing tags must balance, so the injected alert leaves the page
        // markup intact.
        Assert.Equal(Regex.Matches(empty.Html, "<script").Count, Regex.Matches(empty.Html, "</script>").Count);
        Assert.Contains("请输入标题", AddArticle(b, operId, "", "<p>正文</p>").Html);
        // Neither refused article may have been stored.
        Assert.DoesNotContain(title, b.Get("/Admin/TypicCataManage.aspx?OperId=" + operId).Html);
    }

    [Fact]
    public void CheckedArticlesAreDeleted()
    {
        var b = Admin();
        var name = Unique("删文类别");
        AddCatalog(b, name);
        string operId = MenuNode(b, name).OperId, gone = Unique("删掉"), kept = Unique("留下");
        AddArticle(b, operId, gone, "<p>甲</p>");
        var list = AddArticle(b, operId, kept, "<p>乙</p>");
        // The row's chkSel checkbox carries the article id. Only the article to delete is ticked.
        var id = Regex.Match(Row(list, gone), "name=\"chkSel\" value=['\"](\\d+)").Groups[1].Value;
        // LinkDelete is posted as the event target, and it removes the ticked articles.
        var after = b.Post(list, new Dictionary<string, string> { ["chkSel"] = id }, eventTarget: "LinkDelete");
        Assert.DoesNotContain(gone, after.Html);
        Assert.Contains(kept, after.Html);
    }

    [Fact]
    public void EditedArticleShowsOnItsPublicPage()
    {
        var b = Admin();
        var name = Unique("改文类别");
        AddCatalog(b, name);
        var operId = MenuNode(b, name).OperId;
        var title = Unique("原标题");
        var list = AddArticle(b, operId, title, "<p>旧正文</p>", date: "2020-01-02");
        var edit = b.Post(list, eventTarget: RowLink(list, title, "编辑"));
        Assert.Equal("/Admin/NewsEdit.aspx", edit.Url.AbsolutePath);
        // The edit form must show the date that was given when the article was added.
        Assert.Equal("2020-01-02", edit.Fields["TxtEnterTime"]);
        var newTitle = title.Replace("原标题", "新标题");
        var saved = b.Post(edit, new Dictionary<string, string> { ["txtTitle"] = newTitle, ["EditorContent"] = "<p>新正文</p>" }, button: "cmdSave");
        Assert.Contains(newTitle, saved.Html);
        Assert.Contains("2020-01-02", Row(saved, newTitle)); // the date stays
        var cid = CatalogId(b.Get("/new/newList.aspx"), name);
        var id = Regex.Match(b.Get("/new/newList.aspx?type=" + cid).Html, "id=(\\d+)[^>]*>" + Regex.Escape(newTitle)).Groups[1].Value;
        var article = b.Get("/new/newContent.aspx?type=" + cid + "&id=" + id);
        Assert.Contains(newTitle, article.Html);
        Assert.Contains("<p>新正文</p>", article.Html);
    }

    /// <summary>Opens a home block's edit panel on the block page.</summary>
    static Page EditBlock(Browser b, string itemId)
    {
        var page = b.Get("/Admin/FirstPageItem.aspx");
        // The row is matched on the whole cell text <td>id</td>, so block 1 is not confused with a
        // block whose id merely contains 1.
        return b.Post(page, eventTarget: RowLink(page, "<td>" + itemId + "</td>", "修改"));
    }

    [Fact]
    public void BlockPagePostedBackAfterTheSessionEndsGoesToLogin()
    {
        // The page is fetched with a logged-in session, then posted from a fresh browser with no
        // session. Both the style drop-down post-back and the modify link must send that browser
        // to the login page.
        var page = Admin().Get("/Admin/FirstPageItem.aspx");
        var anon = new Browser(site);
        var styled = anon.Post(page, new Dictionary<string, string> { ["DdlStyleItems"] = "1" }, eventTarget: "DdlStyleItems");
        Assert.EndsWith("/Admin/LV/login.aspx", styled.Url.AbsolutePath);
        Assert.EndsWith("/Admin/LV/login.aspx", anon.Post(page, eventTarget: RowLink(page, "<td>1</td>", "修改")).Url.AbsolutePath);
    }

    [Fact]
    public void BlockSetToACatalogShowsItsArticleOnTheHomePage()
    {
        var b = Admin();
        var name = Unique("首页类别");
        AddCatalog(b, name);
        var title = Unique("首页文章");
        AddArticle(b, MenuNode(b, name).OperId, title, "<p>正文</p>");
        var cid = CatalogId(b.Get("/new/newList.aspx"), name);
        // An UploadImage part with no file name and no bytes submits the block form without
        // changing its picture.
        var noFile = new Dictionary<string, (string, byte[])> { ["UploadImage"] = ("", Array.Empty<byte>()) };
        var edit = EditBlock(b, "1");
        // Block 1 is shared by every test and by the home page, so its current catalog is kept and
        // put back in the finally block.
        var before = edit.Fields["DDlNewCata"];
        try
        {
            var saved = b.Post(edit, new Dictionary<string, string> { ["DDlNewCata"] = cid }, button: "btnSave", files: noFile);
            Assert.Contains("alert('内容已成功修改')", saved.Html);
            Assert.Contains(name, Row(saved, "<td>1</td>"));
            Assert.Contains(title, b.Get("/Default.aspx").Html);
        }
        finally
        {
            // The edit panel is opened again because the page used for the save has already been
            // posted.
            b.Post(EditBlock(b, "1"), new Dictionary<string, string> { ["DDlNewCata"] = before }, button: "btnSave", files: noFile);
        }
    }

    [Fact]
    public void HomePageOpensAfterTheBlockCatalogIsDeleted()
    {
        var b = Admin();
        var name = Unique("块类别");
        AddCatalog(b, name);
        var cid = CatalogId(b.Get("/new/newList.aspx"), name);
        var noFile = new Dictionary<string, (string, byte[])> { ["UploadImage"] = ("", Array.Empty<byte>()) };
        var edit = EditBlock(b, "1");
        var before = edit.Fields["DDlNewCata"];
        try
        {
            b.Post(edit, new Dictionary<string, string> { ["DDlNewCata"] = cid }, button: "btnSave", files: noFile);
            var list = b.Get("/Admin/PrefixManage.aspx");
            // Deleting a catalog that a block still points to must succeed.
            Assert.DoesNotContain(name, b.Post(list, eventTarget: RowLink(list, name, "删除")).Html);
            // An anonymous home page request must still return OK while the block points at the
            // deleted catalog.
            Assert.Equal(HttpStatusCode.OK, new Browser(site).Get("/Default.aspx").Status);
        }
        finally
        {
            // Restores block 1 by posting the edit page captured before the change.
            b.Post(edit, new Dictionary<string, string> { ["DDlNewCata"] = before }, button: "btnSave", files: noFile);
        }
    }

    [Fact]
    public void UploadedBlockPictureIsServedByPhotoView()
    {
        var b = Admin();
        var edit = EditBlock(b, "2");
        // Inside HTML the query separator appears encoded as &amp;.
        Assert.Contains("PhotoView.aspx?id=2&amp;edition=0", edit.Html);
        // A GIF header followed by fresh GUID bytes makes the content differ on every run, so the
        // final byte comparison proves this upload was stored.
        var bytes = "GIF89a"u8.ToArray().Concat(Guid.NewGuid().ToByteArray()).ToArray();
        var files = new Dictionary<string, (string, byte[])> { ["UploadImage"] = ("block.txt", bytes) };
        // A .txt name is refused even though the bytes begin with a GIF header, so the check goes
        // by extension.
        Assert.Contains("alert('上传的文件格式不对')", b.Post(edit, button: "btnSave", files: files).Html);
        files["UploadImage"] = ("block.gif", bytes);
        Assert.Contains("alert('内容已成功修改')", b.Post(edit, button: "btnSave", files: files).Html);
        Assert.Contains("PhotoView.aspx?id=2&edition=0", b.Get("/Default.aspx").Html);
        // PhotoView must return exactly the bytes that were uploaded.
        Assert.Equal(bytes, b.GetBytes("/Admin/PhotoView.aspx?id=2&edition=0").Bytes);
    }

    [Fact]
    public void ChosenStyleIsReadByTheHomePage()
    {
        var b = Admin();
        // Reads the style number the home page uses now so it can be restored afterwards.
        var original = Regex.Match(b.Get("/Default.aspx").Html, "class=\"style(\\d)\"").Groups[1].Value;
        var page = b.Get("/Admin/FirstPageItem.aspx");
        var chosen = b.Post(page, new Dictionary<string, string> { ["DdlStyleItems"] = "2" }, eventTarget: "DdlStyleItems");
        // Changing the drop-down only opens a preview window. The choice is saved by Button1.
        Assert.True(chosen.Contains("window.open ('../index_C.html'"));
        try
        {
            b.Post(chosen, button: "Button1");
            Assert.Contains("class=\"style2\"", b.Get("/Default.aspx").Html);
            var sub = b.Get("/new/newList.aspx").Html;
            // Inner pages must link the site stylesheet and carry the same style class as the home
            // page.
            Assert.Contains("href=\"/style.css\"", sub);
            Assert.Contains("class=\"style2\"", sub);
            Assert.Contains(".style2 {", b.Get("/style.css").Html);
        }
        finally
        {
            b.Post(b.Get("/Admin/FirstPageItem.aspx"), new Dictionary<string, string> { ["DdlStyleItems"] = original }, button: "Button1");
        }
        // Checked after the finally block, to prove the restore itself worked.
        Assert.Contains("class=\"style" + original + "\"", b.Get("/Default.aspx").Html);
    }

    [Fact]
    public void EnglishCatalogLandsInTheEnglishDatabase()
    {
        // Edition 1 logs into the English side. The new catalog must show only on the English list
        // and menu, and never on edition 0's list or menu.
        var b = Admin("1");
        var name = Unique("Catalog ");
        AddCatalog(b, name);
        MenuNode(b, name);
        CatalogId(b.Get("/new/newList_e.aspx"), name);
        Assert.DoesNotContain(name, b.Get("/new/newList.aspx").Html);
        Assert.DoesNotContain(name, Admin("0").Get("/Admin/Menu.aspx").Html);
    }
}
