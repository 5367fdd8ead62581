/*
 * Drives the back office over HTTP as a logged-in admin and checks the results both in admin pages
 * and in what a fresh, session-less browser sees on the public site. Each test posts
 * WebForms-style forms (fields plus a named button, an image-button click or a postback event
 * target, and sometimes files). It scrapes option values, row ids and window.open popup URLs out
 * of the returned HTML with regular expressions and follows them. Because the class is in the
 * xUnit "site" collection, all tests share one SiteFixture and run one after another, so data one
 * test leaves behind is visible to the others.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Back office: members, résumés, front-page pictures and description, workers' life.</summary>
[Collection("site")]
public class AdminMembersTests(SiteFixture site)
{
    /// <summary>
    /// Fixed bytes used as the default upload body; the upload test compares the served file
    /// against them byte for byte.
    /// </summary>
    static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

    /// <summary>
    /// Returns the full name attribute whose value ends in id, so a control rendered with a
    /// container prefix can be addressed. A failed match yields "" through Groups[1].Value, and id
    /// is inserted unescaped, so it is read as a pattern.
    /// </summary>
    static string NameEnding(Page page, string id) =>
        Regex.Match(page.Html, "name=\"([^\"]*" + id + ")\"").Groups[1].Value;

    /// <summary>
    /// Returns the value of the option whose text equals text exactly (text is escaped), or "" when
    /// there is none, which callers assert against.
    /// </summary>
    static string OptionValue(Page page, string text) =>
        Regex.Match(page.Html, "<option[^>]*value=\"([^\"]*)\">" + Regex.Escape(text) + "</option>").Groups[1].Value;

    /// <summary>
    /// An image button posts its click as coordinates rather than as name=value, so both .x and .y
    /// are set. The same dictionary is mutated and returned, so the call can be used inline.
    /// </summary>
    static Dictionary<string, string> Click(string imageButton, Dictionary<string, string> fields)
    {
        fields[imageButton + ".x"] = "1";
        fields[imageButton + ".y"] = "1";
        return fields;
    }

    /// <summary>
    /// Loads the picture page fresh, chooses the target library in Dropdownlist1 and posts the file
    /// as UpPhotoes; without bytes, Gif is sent.
    /// </summary>
    static Page Upload(Browser admin, string name, string library, byte[] bytes = null) =>
        admin.Post(admin.Get("/Admin/LV/FrontPhotoManag.aspx"), new Dictionary<string, string> { ["Dropdownlist1"] = library },
            button: "AddPhoto", files: new Dictionary<string, (string, byte[])> { ["UpPhotoes"] = (name, bytes ?? Gif) });

    [Fact]
    public void MemberIsAddedEditedResetLogsInAndIsDeleted()
    {
        var name = Unique("会员");
        var admin = new Browser(site);
        admin.LoginAdmin();
        var list = admin.Post(admin.Get("/Admin/LV/MebManagement.aspx"), new Dictionary<string, string> { ["txtAddMeb"] = name },
            button: "btnAddMeb");
        // Members are addressed by this option value, not by name, in both the edit and delete
        // posts.
        string id = OptionValue(list, name);
        Assert.NotEqual("", id);

        var open = admin.Post(list, Click("btnEdit", new() { ["txtAddMeb"] = "", ["UserList"] = id }));
        // Edit answers with a popup script rather than a redirect, so the URL is pulled out of
        // window.open('...') and fetched as its own page.
        var url = Regex.Match(open.Html, "window.open\\('([^']*)'").Groups[1].Value;
        Assert.StartsWith("EditMeb.aspx?sendMeb=", url);
        var editor = admin.Get("/Admin/LV/" + url);
        Assert.Contains("value=\"" + name + "\"", editor.Html);
        // The save is posted against the page returned by btnEdit, not against the first editor
        // page.
        var editing = admin.Post(editor, button: "btnEdit");
        var saved = admin.Post(editing, new Dictionary<string, string> { ["realName"] = "张三", ["Email"] = "z@example.com", ["sex"] = "boy" },
            button: "btnSure");
        Assert.Contains("修改成功", saved.Html);
        var reread = admin.Get("/Admin/LV/" + url);
        Assert.Contains("value=\"张三\"", reread.Html);
        Assert.Matches("value=\"boy\"[^>]*checked", reread.Html);
        // The reset reply embeds the new password; the regex captures the word characters between
        // the message and the full-width exclamation mark.
        var password = Regex.Match(admin.Post(reread, button: "btnReSet").Html, "重置成功,新密码为(\\w+)！").Groups[1].Value;
        Assert.NotEqual("", password);

        // Each login uses a new Browser, so no earlier session state carries over, and the home
        // page's prefixed control names are found with NameEnding.
        Page LogIn(string pwd)
        {
            var visitor = new Browser(site);
            var home = visitor.Get("/Default.aspx");
            return visitor.Post(home, Click(NameEnding(home, "ImageButton5"), new()
                { [NameEnding(home, "TextBox1")] = name, [NameEnding(home, "TextBox2")] = pwd }));
        }
        // A wrong password must fail first, so the success that follows can only come from the
        // reset password.
        Assert.DoesNotContain("登陆成功！", LogIn("000000").Html);
        Assert.Contains("登陆成功！", LogIn(password).Html);

        // The list is fetched again and the option value re-read from it before the delete click.
        list = admin.Get("/Admin/LV/MebManagement.aspx");
        var after = admin.Post(list, Click("deleteBtn", new() { ["UserList"] = OptionValue(list, name) }));
        Assert.DoesNotContain(name, after.Html);
    }

    [Fact]
    public void TakenMemberNameIsRefused()
    {
        var name = Unique("m");
        var admin = new Browser(site);
        admin.LoginAdmin();
        var page = admin.Get("/Admin/LV/MebManagement.aspx");
        page = admin.Post(page, new Dictionary<string, string> { ["txtAddMeb"] = name }, button: "btnAddMeb");
        page = admin.Post(page, new Dictionary<string, string> { ["txtAddMeb"] = name, ["UserList"] = null }, button: "btnAddMeb");
        Assert.Matches("<span id=\"cvdExist\"[^>]*>该会员名已存在", page.Html);
        // Exactly one listed entry proves the refused second add stored nothing.
        Assert.Single(Regex.Matches(admin.Get("/Admin/LV/MebManagement.aspx").Html, ">" + name + "<"));
    }

    [Fact]
    public void PublicResumeIsListedUnprocessedThenShortlistedAndDeleted()
    {
        var name = Unique("简历");
        SubmitResume(site, name, "12345678");

        var admin = new Browser(site);
        admin.LoginAdmin();
        Page ByStatus(string status) => ResumeList(admin, status);
        var fresh = ByStatus("未处理");
        // Singleline lets .*? span lines, and being lazy it stops at the first </tr>, so only this
        // résumé's row is taken.
        var row = Regex.Match(fresh.Html, "<tr>\\s*<td>\\d+</td><td>" + name + "</td>.*?</tr>", RegexOptions.Singleline).Value;
        Assert.Contains("<td>未处理</td>", row);
        // The row's link is a __doPostBack call whose quotes are HTML-encoded as &#39;; its first
        // argument becomes the event target.
        var link = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value;
        var url = Regex.Match(admin.Post(fresh, eventTarget: link).Html, "window.open\\('([^']*)'").Groups[1].Value;
        Assert.Matches("^JianLiManag.aspx\\?JL_ID=\\d+&JL_Static=0$", url);

        var detail = admin.Get("/Admin/LV/" + url);
        Assert.Contains("value=\"" + name + "\"", detail.Html);
        // Choosing RadioButton2 and pressing Button1 moves the résumé from the 未处理 list to the 待录用
        // list, as the next two checks show.
        Assert.Contains("opener.location.href", admin.Post(detail, new Dictionary<string, string> { ["JLStatic"] = "RadioButton2" },
            button: "Button1").Html);
        Assert.DoesNotContain(name, ByStatus("未处理").Html);
        Assert.Contains(name, ByStatus("待录用").Html);

        // btnSure on the detail page deletes the résumé, so it disappears even from the 全部 list.
        admin.Post(admin.Get("/Admin/LV/" + url), button: "btnSure");
        Assert.DoesNotContain(name, ByStatus("全部").Html);
    }

    static void SubmitResume(SiteFixture site, string name, string tell)
    {
        var visitor = new Browser(site);
        Assert.Contains("提交成功", visitor.Post(visitor.Get("/WebForm/JianLiInfo.aspx"), new Dictionary<string, string>
        {
            ["txtName"] = name, ["txtBirth"] = "1990-01-02", ["txtEmail"] = "r@example.com", ["txtPostCode"] = "100000", ["txtTell"] = tell,
        }, button: "btnSure").Html);
    }

    /// <summary>The admin résumé list filtered to the given status.</summary>
    static Page ResumeList(Browser admin, string status) =>
        admin.Post(admin.Get("/Admin/LV/JianLi.aspx"), new Dictionary<string, string> { ["DropDownList1"] = status }, eventTarget: "DropDownList1");

    /// <summary>The ids of the résumés named <paramref name="name"/> in the admin list of the given status.</summary>
    static List<string> ResumeIds(Browser admin, string name, string status = "全部") =>
        Regex.Matches(ResumeList(admin, status).Html, "<td>(\\d+)</td><td>" + name + "</td>").Select(m => m.Groups[1].Value).ToList();

    [Fact]
    public void DeletingAResumeKeepsAnotherOfTheSameName()
    {
        var name = Unique("同名");
        SubmitResume(site, name, "11111111");
        SubmitResume(site, name, "22222222");
        var admin = new Browser(site);
        admin.LoginAdmin();
        var ids = ResumeIds(admin, name);
        Assert.Equal(2, ids.Count);
        // Deleting by the first id must leave the second, same-named résumé listed, so deletion
        // goes by id rather than by name.
        admin.Post(admin.Get("/Admin/LV/JianLiManag.aspx?JL_ID=" + ids[0] + "&JL_Static=0"), button: "btnSure");
        Assert.Equal(new[] { ids[1] }, ResumeIds(admin, name));
    }

    [Fact]
    public void MemberResumeAndPicturePagesSendAVisitorWithoutASessionToTheLoginPage()
    {
        const string login = "/Admin/LV/login.aspx";
        var name = Unique("会员");
        var resume = Unique("简历");
        SubmitResume(site, resume, "12345678");
        var admin = new Browser(site);
        admin.LoginAdmin();
        var list = admin.Post(admin.Get("/Admin/LV/MebManagement.aspx"), new Dictionary<string, string> { ["txtAddMeb"] = name },
            button: "btnAddMeb");
        // The member editor is captured after btnEdit, the state from which the first test saves.
        var editor = admin.Post(admin.Get("/Admin/LV/EditMeb.aspx?sendMeb=" + WebUtility.UrlEncode(name)), button: "btnEdit");
        var detail = admin.Get("/Admin/LV/JianLiManag.aspx?JL_ID=" + ResumeIds(admin, resume).Single() + "&JL_Static=0");
        var right = admin.Get("/Admin/LV/ManageRight.aspx");
        var photos = admin.Get("/Admin/LV/FrontPhotoManag.aspx");

        var visitor = new Browser(site);
        Assert.Equal(login, visitor.Get("/Admin/LV/MebManagement.aspx").Url.AbsolutePath);
        Assert.Equal(login, visitor.Get("/Admin/LV/JianLi.aspx").Url.AbsolutePath);
        // Forms opened while logged in, posted back from a browser whose session holds nothing.
        var added = Unique("会员");
        // Each form below was rendered for the admin but is posted from a browser without a
        // session; every post must end on the login page.
        Assert.Equal(login, visitor.Post(list, new Dictionary<string, string> { ["txtAddMeb"] = added }, button: "btnAddMeb").Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(list, Click("deleteBtn", new() { ["txtAddMeb"] = "", ["UserList"] = OptionValue(list, name) })).Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(editor, new Dictionary<string, string> { ["realName"] = "李四" }, button: "btnSure").Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(detail, new Dictionary<string, string> { ["JLStatic"] = "RadioButton3" }, button: "Button1").Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(detail, button: "btnSure").Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(right, new Dictionary<string, string> { ["TextBox1"] = Unique("说明"), ["txtAllPic"] = null, ["txtRight"] = null },
            button: "SureBtn").Url.AbsolutePath);
        Assert.Equal(login, visitor.Post(photos, new Dictionary<string, string> { ["ModuleList"] = "底端产品中心图片", ["txtAllPic"] = null },
            eventTarget: "ModuleList").Url.AbsolutePath);

        // Back in the admin session, nothing those posts tried may have taken effect: no added
        // member, no new real name, the résumé still unprocessed and the right-side text
        // unchanged.
        var members = admin.Get("/Admin/LV/MebManagement.aspx").Html;
        Assert.Contains(">" + name + "<", members);
        Assert.DoesNotContain(added, members);
        Assert.DoesNotContain("李四", admin.Get("/Admin/LV/EditMeb.aspx?sendMeb=" + WebUtility.UrlEncode(name)).Html);
        Assert.Single(ResumeIds(admin, resume, "未处理"));
        Assert.Equal(right.Fields["TextBox1"], admin.Get("/Admin/LV/ManageRight.aspx").Fields["TextBox1"]);
    }

    [Fact]
    public void UploadedPictureSetAsBottomShowsOnTheHomePage()
    {
        var file = Unique("pic") + ".gif";
        var admin = new Browser(site);
        admin.LoginAdmin();
        Assert.Contains("上传成功", Upload(admin, file, "底端产品中心图片").Html);
        // The uploaded file is served unchanged from InstandPhoto.
        Assert.Equal(Gif, admin.GetBytes("/InstandPhoto/" + file).Bytes);

        // Switching ModuleList through a postback reloads the picture list for the chosen library.
        Page Library()
        {
            var page = admin.Get("/Admin/LV/FrontPhotoManag.aspx");
            return admin.Post(page, new Dictionary<string, string> { ["ModuleList"] = "底端产品中心图片", ["txtAllPic"] = null }, eventTarget: "ModuleList");
        }
        var library = Library();
        var id = OptionValue(library, file);
        Assert.NotEqual("", id);
        Assert.Contains("window.open('ViewPic.aspx?sendPic=" + file + "'",
            admin.Post(library, new Dictionary<string, string> { ["txtAllPic"] = id }, button: "btnPreView").Html);
        Assert.Contains("src=\"../../InstandPhoto/" + file + "\"", admin.Get("/Admin/LV/ViewPic.aspx?sendPic=" + file).Html);
        Assert.Contains("替换成功", admin.Post(library, new Dictionary<string, string> { ["txtAllPic"] = id }, button: "btnChange").Html);
        // The home page shows the new bottom picture; the expected src keeps the backslash exactly
        // as the page renders it.
        Assert.Contains("<img id=\"Image2\" src=\"./InstandPhoto\\" + file + "\"", new Browser(site).Get("/Default.aspx").Html);

        library = Library();
        // bottom.jpg is set back as the bottom picture before the uploaded one is deleted.
        admin.Post(library, new Dictionary<string, string> { ["txtAllPic"] = OptionValue(library, "bottom.jpg") }, button: "btnChange");
        var after = admin.Post(library, Click("btnDelete", new() { ["txtAllPic"] = id }));
        Assert.DoesNotContain(file, after.Html);
        // A 404 after deleting shows the file was removed from InstandPhoto as well as from the
        // list.
        Assert.Equal(HttpStatusCode.NotFound, admin.GetBytes("/InstandPhoto/" + file).Status);
    }

    [Fact]
    public void RightPicturesAndDescriptionShowOnTheHomePage()
    {
        var file = Unique("right") + ".gif";
        var text = Unique("说明");
        var admin = new Browser(site);
        admin.LoginAdmin();
        Upload(admin, file, "右侧月度推荐图片");
        var page = admin.Get("/Admin/LV/ManageRight.aspx");
        // btnToRight copies the selected picture into the txtRight select, which the next check
        // finds after newlines are flattened.
        page = admin.Post(page, new Dictionary<string, string> { ["txtAllPic"] = OptionValue(page, file), ["txtRight"] = null }, button: "btnToRight");
        Assert.Matches("<select name=\"txtRight\".*?>" + Regex.Escape(file) + "</option>.*?</select>", page.Html.Replace("\n", " "));
        page = admin.Post(page, new Dictionary<string, string> { ["TextBox1"] = text, ["txtAllPic"] = null, ["txtRight"] = null }, button: "SureBtn");
        Assert.Contains("修改成功", page.Html);
        var preview = Regex.Match(admin.Post(page, new Dictionary<string, string> { ["txtAllPic"] = null, ["txtRight"] = null },
            button: "btnPreView").Html, "window.open\\('([^']*)'").Groups[1].Value;
        // The preview and the home page both list the picture followed by the literal "& "
        // separator.
        Assert.Contains("../../InstandPhoto/" + file + "& ", admin.Get("/Admin/LV/" + preview).Html);

        var home = new Browser(site).Get("/Default.aspx");
        Assert.Contains("InstandPhoto/" + file + "& ", home.Html);
        Assert.Contains("<span id=\"Label3\">" + text + "</span>", home.Html);
    }

    [Fact]
    public void WorkersLifeCaptionShowsOnTheAboutPage()
    {
        var caption = Unique("运动会");
        var admin = new Browser(site);
        admin.LoginAdmin();
        var page = admin.Get("/Admin/about/LivesOfWorkers.aspx");
        // The current caption is kept and posted back at the end, so the shared site's about page
        // keeps its text.
        string old = page.Fields["TD2"];
        // An empty file set is posted, so only the caption changes and no video is uploaded.
        page = admin.Post(page, new Dictionary<string, string> { ["TD2"] = caption }, button: "btnOK",
            files: new Dictionary<string, (string, byte[])>());
        Assert.Contains("value=\"" + caption + "\"", page.Html);
        Assert.Contains("document.embeds['Video1'].src=", page.Html);
        Assert.Contains(">" + caption + "</td>", new Browser(site).Get("/about/about_i.aspx").Html);
        admin.Post(page, new Dictionary<string, string> { ["TD2"] = old }, button: "btnOK", files: new Dictionary<string, (string, byte[])>());
    }
}
