/*
 * Drives the back office shell end to end through Browser sessions on the shared site fixture: the
 * frameset, title bar, menu, welcome page and log-out, then the users grid on LV/manaInfo.aspx,
 * where users are added, edited, deleted and granted or refused module rights. The helpers chain
 * post-backs in the order the pages need. Users logs in and opens the grid. AddUser opens the add
 * form before submitting it. Row walks the DgRoles pager until the user's row appears, so that
 * LinkIn and ButtonIn can read post-back targets and button names out of it. Each test makes its
 * own users with Unique names, so tests in the "site" collection never meet each other's rows.
 * Results are checked in the returned HTML and by logging in again from a fresh Browser.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>The back office shell: frameset, title bar, menu, welcome page, log-out, users and rights, own account.</summary>
[Collection("site")]
public class AdminShellTests(SiteFixture site)
{
    /// <summary>Opens LV/manaInfo.aspx as the seeded administrator.</summary>
    (Browser, Page) Users()
    {
        // A new Browser has its own cookie container, so this administrator session is kept apart
        // from any other browser the test opens.
        var admin = new Browser(site);
        admin.LoginAdmin();
        return (admin, admin.Get("/Admin/LV/manaInfo.aspx"));
    }

    /// <summary>
    /// Two post-backs in order: btnAddUser first makes the page show the add form, and that form is
    /// then filled and submitted with Button1. A null confirm repeats the password, so only a
    /// caller that passes confirm explicitly can send a mismatch. type is sent as the RoleType
    /// value.
    /// </summary>
    static Page AddUser(Browser admin, Page users, string name, string password, string confirm = null, string type = "rdbType1") =>
        admin.Post(admin.Post(users, button: "btnAddUser"), new Dictionary<string, string>
            { ["txtRoleName"] = name, ["txtPwd"] = password, ["txtCPwd"] = confirm ?? password, ["RoleType"] = type },
            button: "Button1");

    /// <summary>The user's row in DgRoles, following the pager to the page that shows it.</summary>
    static (Page, string) Row(Browser admin, Page users, string name)
    {
        // At most 20 pages are visited, so a pager that keeps offering a next link cannot loop
        // forever, and the user is then reported as missing.
        for (int i = 0; i < 20; i++)
        {
            // Each non-greedy <tr>…</tr> match is one grid row. The name must be the whole text of
            // a span, so "u1" does not match a row for "u12".
            var row = Regex.Matches(users.Html, "<tr>.*?</tr>", RegexOptions.Singleline).Select(m => m.Value)
                .FirstOrDefault(r => r.Contains(">" + name + "</span>"));
            // The row is HTML-decoded so the &#39; quotes in its __doPostBack calls become the
            // plain apostrophes that LinkIn's pattern expects.
            if (row != null) return (users, WebUtility.HtmlDecode(row));
            // The pager's next link is the anchor whose text is &gt;. Its post-back target, which
            // starts with DgRoles, is captured up to the encoded quote.
            var next = Regex.Match(users.Html, @"__doPostBack\(&#39;(DgRoles[^&]*)&#39;,&#39;&#39;\)"">&gt;</a>");
            if (!next.Success) break;
            // users is replaced on each step, so the caller gets back the page that actually shows
            // the row and can post back from it.
            users = admin.Post(users, eventTarget: next.Groups[1].Value);
        }
        // A null row means the user is not listed; tests check Item2 for null to prove that a user
        // is gone.
        return (users, null);
    }

    /// <summary>
    /// Both helpers expect a decoded row. LinkIn returns the __doPostBack target of the link with
    /// the given text, and ButtonIn returns the name of the input whose value is that text. Either
    /// gives an empty string when nothing matches.
    /// </summary>
    static string LinkIn(string row, string text) => Regex.Match(row, @"__doPostBack\('([^']*)',''\)"">" + text + "</a>").Groups[1].Value;
    static string ButtonIn(string row, string text) => Regex.Match(row, "name=\"([^\"]*)\" value=\"" + text + "\"").Groups[1].Value;

    /// <summary>A new user of class 一般用户 and the administrator's page with the rights panel open for it.</summary>
    (Browser, Page, string) NewUserWithRightsPanel(string password)
    {
        var (admin, users) = Users();
        var name = Unique("r");
        // The row is searched on the page returned by the add post-back, whose grid already holds
        // the new user.
        var (page, row) = Row(admin, AddUser(admin, users, name, password), name);
        // Posting back the target of the row's 权限管理 link opens the rights panel for that user.
        return (admin, admin.Post(page, eventTarget: LinkIn(row, "权限管理")), name);
    }

    static Page Menu(SiteFixture site, string user, string password)
    {
        var b = new Browser(site);
        // Asserting the landing on Default.aspx makes a failed login fail here, rather than later
        // as a puzzling menu assertion.
        Assert.Equal("/Admin/Default.aspx", b.LoginAdmin(user: user, password: password).Url.AbsolutePath);
        return b.Get("/Admin/Menu.aspx");
    }

    [Fact]
    public void FramesetHoldsTitleMenuAndMainFrames()
    {
        var b = new Browser(site);
        // Edition "1" is chosen at log-in, and the frameset passes it on to top.aspx as
        // editon_value.
        var page = b.LoginAdmin("1");
        Assert.Contains("<frame name=\"topFrame\" src=\"top.aspx?editon_value=1\"", page.Html);
        Assert.Contains("<frame name=\"menu\" src=\"Menu.aspx\">", page.Html);
        Assert.Contains("<frame name=\"main\" src=\"index.aspx\">", page.Html);
        // Without the edition in the address the frameset keeps the edition chosen at log-in.
        Assert.Contains("<frame name=\"topFrame\" src=\"top.aspx?editon_value=1\"", b.Get("/Admin/Default.aspx").Html);
    }

    [Fact]
    public void TitleBarShowsTheEditionAndLeavesTheFramesOnLogOut()
    {
        var b = new Browser(site);
        b.LoginAdmin();
        // editon_value 0 and 1 pick the two title texts checked below.
        var top = b.Get("/Admin/top.aspx?editon_value=0");
        Assert.Contains("星海网站后台管理系统中文版", top.Html);
        Assert.Contains("<a href=\"LV/LoginOut.aspx\" target=\"_top\">", top.Html);
        Assert.Contains("星海网站后台管理系统英文版", b.Get("/Admin/top.aspx?editon_value=1").Html);
    }

    [Fact]
    public void MenuWritesEverySeededEntryOpeningInMain()
    {
        var b = new Browser(site);
        b.LoginAdmin();
        var menu = b.Get("/Admin/Menu.aspx");
        Assert.Contains("<script type=\"text/javascript\" src=\"/js/dtree.js\"></script>", menu.Html);
        Assert.Contains("var   d = new dTree('d');", menu.Html);
        Assert.Contains("document.write(d);d.closeAll();", menu.Html);
        // Groups: 1 is the node id, 2 the parent id (which may be negative), 3 the link address
        // and 4 the target frame.
        var entries = Regex.Matches(menu.Html, @"d\.add\('(\d+)','(-?\d+)','[^']*','([^']*)','[^']*','([^']*)'\)");
        // The count is a lower bound because other tests add catalog entries to the menu. The page
        // HTML is passed as the failure message.
        Assert.True(entries.Count >= 26, menu.Html);
        Assert.All(entries, e => Assert.Equal("main", e.Groups[4].Value));
        // Links are relative to Admin/, where the pages they open are placed.
        Assert.All(entries, e => Assert.DoesNotContain("../", e.Groups[3].Value));
        Assert.Contains("d.add('25','24','用户权限管理','LV/manaInfo.aspx','用户权限管理','main');", menu.Html);
        // The tree script must also be served, since every entry relies on the dTree function it
        // defines.
        var script = b.GetBytes("/js/dtree.js");
        Assert.Equal(HttpStatusCode.OK, script.Status);
        Assert.Contains("function dTree(objName)", System.Text.Encoding.UTF8.GetString(script.Bytes));
    }

    [Fact]
    public void MenuKeepsWorkingWhenACatalogNameHasAnApostrophe()
    {
        var b = new Browser(site);
        b.LoginAdmin("1");
        b.Get("/Admin/Menu.aspx"); // sets the session flag PrefixManage asks for
        // The apostrophe has to reach the menu script escaped, because the name sits inside a
        // single-quoted d.add argument.
        var name = "Editor's " + Unique("n");
        b.Post(b.Get("/Admin/PrefixManage.aspx"), new Dictionary<string, string> { ["txtCatName"] = name }, button: "Button1");
        // name[9..] drops "Editor's " (9 characters), leaving the Unique part to match literally.
        // In the pattern, Editor\\'s matches a backslash followed by 's.
        Assert.Matches(@"d\.add\('\d+','\d+','Editor\\'s " + name[9..] + "','TypicCataManage.aspx", b.Get("/Admin/Menu.aspx").Html);
    }

    [Fact]
    public void WelcomePageGreetsTheUser()
    {
        var b = new Browser(site);
        b.LoginAdmin();
        var page = b.Get("/Admin/index.aspx");
        Assert.Contains("admin :", page.Html);
        Assert.Contains("欢迎使用", page.Html);
    }

    [Fact]
    public void LogOutSendsBackOfficePagesToTheLoginPage()
    {
        var b = new Browser(site);
        b.LoginAdmin();
        // AllowAutoRedirect makes Url the final address. After LoginOut, the frameset and the
        // users grid all land on the login page.
        Assert.Equal("/Admin/LV/login.aspx", b.Get("/Admin/LV/LoginOut.aspx").Url.AbsolutePath);
        Assert.Equal("/Admin/LV/login.aspx", b.Get("/Admin/Default.aspx?edition=0").Url.AbsolutePath);
        Assert.Equal("/Admin/LV/login.aspx", b.Get("/Admin/LV/manaInfo.aspx").Url.AbsolutePath);

        // A second session shows that just opening Exist.aspx ends the session, since Default.aspx
        // redirects straight afterwards.
        var c = new Browser(site);
        c.LoginAdmin();
        var exist = c.Get("/Admin/Exist.aspx");
        Assert.Contains("name=\"AdminName\"", exist.Html);
        Assert.Equal("/Admin/LV/login.aspx", c.Get("/Admin/Default.aspx?edition=0").Url.AbsolutePath);
        // The login form shown by Exist.aspx posts to the login page and logs in again.
        Assert.Equal("/Admin/Default.aspx", c.Post(exist, new Dictionary<string, string>
            { ["AdminName"] = "admin", ["AdminPassword"] = "admin" }, button: "SureBtn").Url.AbsolutePath);
    }

    [Fact]
    public void ShellPagesSendAVisitorWithoutASessionToTheLoginPage()
    {
        const string login = "/Admin/LV/login.aspx";
        var visitor = new Browser(site);
        // visitor has never logged in, so its cookies hold no session.
        Assert.Equal(login, visitor.Get("/Admin/index.aspx").Url.AbsolutePath);
        Assert.Equal(login, visitor.Get("/Admin/Menu.aspx").Url.AbsolutePath);

        // Forms opened while logged in, posted back from a browser whose session holds nothing.
        var (admin, users) = Users();
        var name = Unique("x");
        // The add form comes from the administrator's session but is posted with visitor's
        // cookies, so the server must check the session on post-back and not only on the first
        // GET.
        Assert.Equal(login, visitor.Post(admin.Post(users, button: "btnAddUser"), new Dictionary<string, string>
            { ["txtRoleName"] = name, ["txtPwd"] = "pw", ["txtCPwd"] = "pw", ["RoleType"] = "rdbType1" }, button: "Button1").Url.AbsolutePath);
        // The administrator reloads the grid to confirm that the refused post-back created no
        // user.
        Assert.Null(Row(admin, admin.Get("/Admin/LV/manaInfo.aspx"), name).Item2);
        // The own-account password form, opened as the administrator, is likewise posted from the
        // browser without a session.
        var own = admin.Post(admin.Get("/Admin/LV/userinfo.aspx"), button: "btnChangePwd");
        Assert.Equal(login, visitor.Post(own, new Dictionary<string, string>
            { ["txtOldPwd"] = "admin", ["txtPwd"] = "admin", ["txtSurePwd"] = "admin" }, button: "btnSurePwd").Url.AbsolutePath);
    }

    [Fact]
    public void AdministratorAddsAUserWhoThenLogsIn()
    {
        var (admin, users) = Users();
        var name = Unique("u");
        // rbtType2 is the RoleType value that the grid is expected to show as 主管.
        var page = AddUser(admin, users, name, "pw1", type: "rbtType2");
        Assert.Contains("alert('添加成功')", page.Html);
        var (_, row) = Row(admin, page, name);
        Assert.NotNull(row);
        Assert.Contains("<td>主管</td>", row);
        Assert.Equal("/Admin/Default.aspx", new Browser(site).LoginAdmin(user: name, password: "pw1").Url.AbsolutePath);
    }

    /// <summary>
    /// A null name is replaced by a fresh Unique name so that only the password rules are hit.
    /// "admin" meets the duplicate check against the seeded administrator.
    /// </summary>
    [Theory]
    [InlineData("admin", "pw", "pw", "该用户名已存在")]
    [InlineData("", "pw", "pw", "请输入用户名")]
    [InlineData(null, "", "", "请输入密码")]
    [InlineData(null, "pw", "other", "两次输入的密码不一致")]
    public void AddUserValidatorsRefuseBadInput(string name, string password, string confirm, string message)
    {
        var (admin, users) = Users();
        name ??= Unique("v");
        var page = AddUser(admin, users, name, password, confirm);
        Assert.DoesNotContain("alert('添加成功')", page.Html);
        // A validator's message is matched as a red span with any id.
        Assert.Matches("<span id=\"[^\"]+\" style=\"color:Red;\">" + message + "</span>", page.Html);
        // Only generated names start with "v", so the check for no row runs just for the password
        // cases. "admin" does exist, and "" cannot be looked up.
        if (name.StartsWith("v")) Assert.Null(Row(admin, page, name).Item2);
    }

    [Fact]
    public void EditChangesNameAndPassword()
    {
        var (admin, users) = Users();
        var name = Unique("e");
        var (page, row) = Row(admin, AddUser(admin, users, name, "old"), name);
        var edit = admin.Post(page, eventTarget: LinkIn(row, "编辑"));
        // In edit mode the row holds text inputs whose values are the current data, so the row is
        // found by the name's value attribute and then decoded for LinkIn.
        var editRow = WebUtility.HtmlDecode(Regex.Matches(edit.Html, "<tr>.*?</tr>", RegexOptions.Singleline)
            .Select(m => m.Value).First(r => r.Contains("value=\"" + name + "\"")));
        // The three text boxes are taken in page order as name, password and confirmation, and
        // their generated names become the keys to post.
        var boxes = Regex.Matches(editRow, "<input type=\"text\"[^>]*?name=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
        // Posting the target of the 更新 link saves the row; the name becomes name + "x" and the
        // password "new".
        var saved = admin.Post(edit, new Dictionary<string, string> { [boxes[0]] = name + "x", [boxes[1]] = "new", [boxes[2]] = "new" },
            eventTarget: LinkIn(editRow, "更新"));
        Assert.Contains("alert('修改成功')", saved.Html);
        Assert.NotNull(Row(admin, saved, name + "x").Item2);
        Assert.Equal("/Admin/Default.aspx", new Browser(site).LoginAdmin(user: name + "x", password: "new").Url.AbsolutePath);
    }

    [Fact]
    public void DeleteRemovesAUserButRefusesUserOne()
    {
        var (admin, users) = Users();
        var name = Unique("d");
        var (page, row) = Row(admin, AddUser(admin, users, name, "pw"), name);
        // 删除 is a submit input inside the row, so it is sent as a button name and not as an event
        // target.
        var deleted = admin.Post(page, button: ButtonIn(row, "删除"));
        Assert.Null(Row(admin, deleted, name).Item2);
        // Logging in as the deleted user lands back on login.aspx, which proves the account is
        // gone.
        Assert.Equal("/Admin/LV/login.aspx", new Browser(site).LoginAdmin(user: name, password: "pw").Url.AbsolutePath);

        // The administrator's row is looked up from a freshly loaded first page of the grid.
        var (first, adminRow) = Row(admin, admin.Get("/Admin/LV/manaInfo.aspx"), "admin");
        var refused = admin.Post(first, button: ButtonIn(adminRow, "删除"));
        Assert.Contains("alert('删除此用户,系统将无法运行!')", refused.Html);
        // The refused delete leaves the administrator able to log in.
        Assert.Equal("/Admin/Default.aspx", new Browser(site).LoginAdmin().Url.AbsolutePath);
    }

    [Fact]
    public void ChangeClassSavesTheNewClass()
    {
        // The new user starts as 一般用户 because AddUser sends rdbType1 by default.
        var (admin, panel, name) = NewUserWithRightsPanel("pw");
        Assert.Contains("<span id=\"lblClass\">一般用户</span>", panel.Html);
        // btnChangeClass opens the class choice, and addToManag saves RadioButton3, which the grid
        // then shows as 管理员.
        var changed = admin.Post(admin.Post(panel, button: "btnChangeClass"),
            new Dictionary<string, string> { ["NewType"] = "RadioButton3" }, button: "addToManag");
        Assert.Contains("alert('修改成功')", changed.Html);
        Assert.Contains("<td>管理员</td>", Row(admin, changed, name).Item2);
    }

    [Fact]
    public void UserWithoutRightsGetsTheNoRightsMenu()
    {
        var (admin, users) = Users();
        var name = Unique("n");
        AddUser(admin, users, name, "pw");
        var menu = Menu(site, name, "pw");
        Assert.Contains("d.add('2','1','您暂无权限','javascript:void(0)','您暂无权限','main');", menu.Html);
        Assert.DoesNotContain("LV/manaInfo.aspx", menu.Html);
    }

    [Fact]
    public void GrantedModuleAppearsInTheUsersMenuAndRevokingHidesIt()
    {
        var (admin, panel, name) = NewUserWithRightsPanel("pw");
        // ddlAuth value 24 matches the node id of the 系统管理 entry asserted in the menu below, so
        // granting it adds that entry to the user's menu.
        var granted = admin.Post(panel, new Dictionary<string, string> { ["ddlAuth"] = "24" }, button: "Button2");
        Assert.Contains("<td>系统管理</td>", granted.Html);
        var menu = Menu(site, name, "pw");
        Assert.Contains("d.add('24','1','系统管理','javascript:void(0)','系统管理','main');", menu.Html);
        // Modules that were not granted stay out of the menu.
        Assert.DoesNotContain("d.add('2','1','新闻中心'", menu.Html);

        // Granting the same right twice is refused with an alert.
        Assert.Contains("alert('该权限已经存在')", admin.Post(granted, new Dictionary<string, string> { ["ddlAuth"] = "24" }, button: "Button2").Html);
        // The search for 删除 starts at dgAuth, so the first match is the granted right's button and
        // not an earlier input on the page.
        var revoked = admin.Post(granted, button: ButtonIn(WebUtility.HtmlDecode(granted.Html[granted.Html.IndexOf("id=\"dgAuth\"")..]), "删除"));
        Assert.DoesNotContain("<td>系统管理</td>", revoked.Html);
        // With its only right revoked, the user falls back to the no-rights menu.
        Assert.Contains("您暂无权限", Menu(site, name, "pw").Html);
    }

    /// <summary>A new user on its own account page with the password form open.</summary>
    (Browser, Page, string) OwnPasswordForm()
    {
        var (admin, users) = Users();
        var name = Unique("o");
        AddUser(admin, users, name, "pw1");
        var b = new Browser(site);
        // The new user logs in from its own Browser, so the account page below belongs to that
        // user and not to the administrator.
        b.LoginAdmin(user: name, password: "pw1");
        var page = b.Get("/Admin/LV/userinfo.aspx");
        Assert.Contains("<span id=\"lblUserName\">" + name + "</span>", page.Html);
        return (b, b.Post(page, button: "btnChangePwd"), name);
    }

    [Fact]
    public void OwnPasswordChangeThenLogsIn()
    {
        var (b, form, name) = OwnPasswordForm();
        var done = b.Post(form, new Dictionary<string, string> { ["txtOldPwd"] = "pw1", ["txtPwd"] = "pw2", ["txtSurePwd"] = "pw2" }, button: "btnSurePwd");
        Assert.Contains("alert('修改成功')", done.Html);
        Assert.Equal("/Admin/Default.aspx", new Browser(site).LoginAdmin(user: name, password: "pw2").Url.AbsolutePath);
        // The old password no longer works once the change is saved.
        Assert.Equal("/Admin/LV/login.aspx", new Browser(site).LoginAdmin(user: name, password: "pw1").Url.AbsolutePath);
    }

    [Fact]
    public void OwnPasswordChangeRefusesAWrongOldPassword()
    {
        var (b, form, name) = OwnPasswordForm();
        var refused = b.Post(form, new Dictionary<string, string> { ["txtOldPwd"] = "bad", ["txtPwd"] = "pw2", ["txtSurePwd"] = "pw2" }, button: "btnSurePwd");
        Assert.Contains("alert('原密码输入有误!')", refused.Html);
        // A refused change leaves the first password working.
        Assert.Equal("/Admin/Default.aspx", new Browser(site).LoginAdmin(user: name, password: "pw1").Url.AbsolutePath);
    }
}
