/*
 * Exercises member registration in both editions, the home page log-in box and résumé submission,
 * each through fresh Browser sessions. Register fills the registration form and presses btnSure.
 * NameEnding finds a control's full posted name, so the log-in box can be driven whatever prefix
 * it carries. The résumé test then logs in as administrator and pages through the unprocessed list
 * until the new name appears.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FenlaBex.Tests;

/// <summary>Member registration (MebLogin/MebLogin_e), the home page's log-in box and résumé submission (JianLiInfo).</summary>
[Collection("site")]
public class MemberTests(SiteFixture site)
{
    /// <summary>
    /// Fetches the form and posts it with btnSure. confirm defaults to pwd, so only the mismatch
    /// test passes a different value.
    /// </summary>
    static Page Register(Browser b, string page, string name, string pwd = "pw123", string confirm = null) =>
        b.Post(b.Get(page), new Dictionary<string, string>
        {
            ["txtMebName"] = name, ["txtPwd"] = pwd, ["txtPwdSure"] = confirm ?? pwd,
            ["txtEmail"] = "a@b.com", ["txtPostCode"] = "100000", ["txtTell"] = "010-12345678",
        }, button: "btnSure");

    /// <summary>
    /// Returns the full name attribute ending in id, for example LoginBox1$TextBox1 for TextBox1,
    /// or "" when there is none.
    /// </summary>
    static string NameEnding(Page page, string id) =>
        Regex.Match(page.Html, "name=\"([^\"]*" + id + ")\"").Groups[1].Value;

    [Fact]
    public void RegisteredMemberLogsInThroughTheHomePageBox()
    {
        var name = Unique("m");
        var done = Register(new Browser(site), "/WebForm/MebLogin.aspx", name);
        Assert.Equal("/WebForm/regOK.aspx", done.Url.AbsolutePath);
        Assert.Contains(name, done.Html);

        var b = new Browser(site);
        var home = b.Get("/Default.aspx");
        // A non-empty name proves the log-in box is on the page before it is used.
        string box = NameEnding(home, "ImageButton5");
        Assert.NotEqual("", box);
        var page = b.Post(home, new Dictionary<string, string>
        {
            [NameEnding(home, "TextBox1")] = name, [NameEnding(home, "TextBox2")] = "pw123", [box + ".x"] = "1", [box + ".y"] = "1",
        });
        Assert.Contains("登陆成功！", page.Html);
        Assert.Contains(">" + name + "<", page.Html);
    }

    [Fact]
    public void TakenNameIsRefusedOnBothEditions()
    {
        var name = Unique("t");
        // The first registration must succeed, so the two refusals below can only come from the
        // name being taken.
        Assert.Equal("/WebForm/regOK.aspx", Register(new Browser(site), "/WebForm/MebLogin.aspx", name).Url.AbsolutePath);

        var zh = Register(new Browser(site), "/WebForm/MebLogin.aspx", name);
        Assert.Equal("/WebForm/MebLogin.aspx", zh.Url.AbsolutePath);
        Assert.Contains("该用户名已被注册", zh.Html);
        var en = Register(new Browser(site), "/WebForm/MebLogin_e.aspx", name);
        Assert.Equal("/WebForm/MebLogin_e.aspx", en.Url.AbsolutePath);
        Assert.Contains("This user name is already taken", en.Html);
    }

    [Fact]
    public void MismatchedPasswordsAreRefusedAndNothingIsStored()
    {
        var name = Unique("p");
        var page = Register(new Browser(site), "/WebForm/MebLogin.aspx", name, "pw123", "pw456");
        Assert.Equal("/WebForm/MebLogin.aspx", page.Url.AbsolutePath);
        Assert.Contains("两次输入的密码不一致", page.Html);
        // The name is still free.
        Assert.Equal("/WebForm/regOK.aspx", Register(new Browser(site), "/WebForm/MebLogin.aspx", name).Url.AbsolutePath);
    }

    [Fact]
    public void EnglishRegistrationEndsOnTheEnglishConfirmation()
    {
        var name = Unique("e");
        var page = Register(new Browser(site), "/WebForm/MebLogin_e.aspx", name);
        Assert.Equal("/WebForm/regOK_e.aspx", page.Url.AbsolutePath);
        Assert.Contains("Welcome, " + name, page.Html);
    }

    [Fact]
    public void SubmittedResumeIsStoredAsUnprocessed()
    {
        var name = Unique("r");
        var b = new Browser(site);
        var page = b.Post(b.Get("/WebForm/JianLiInfo.aspx"), new Dictionary<string, string>
        {
            ["txtName"] = name, ["txtBirth"] = "1990-01-02", ["txtEmail"] = "r@b.com", ["txtPostCode"] = "100000", ["txtTell"] = "12345678",
        }, button: "btnSure");
        Assert.Contains("alert(\"提交成功！\")", page.Html);
        Assert.DoesNotContain(name, page.Html);

        var admin = new Browser(site);
        admin.LoginAdmin();
        var list = admin.Get("/Admin/LV/JianLi.aspx");
        // Filters the grid to unprocessed résumés through the drop-down's postback.
        list = admin.Post(list, new Dictionary<string, string> { ["DropDownList1"] = "未处理" }, eventTarget: "DropDownList1");
        // Same-day résumés tie on JL_Date, so the new one may sit on a later page of the grid.
        for (int n = 2; !list.Contains(">" + name + "<"); n++)
        {
            // Pager links are written with &#39; quotes. Group 1 is the control name to post as
            // the event target.
            var pager = Regex.Match(list.Html, "__doPostBack\\(&#39;(DataGrid1[^&]+)&#39;,&#39;&#39;\\)\">" + n + "<");
            if (!pager.Success) break;
            list = admin.Post(list, eventTarget: pager.Groups[1].Value);
        }
        Assert.Contains(">" + name + "<", list.Html);
    }

    [Fact]
    public void ResumeWithoutNameIsRefused()
    {
        var b = new Browser(site);
        // txtSchool is filled so that the missing name is the only reason for a refusal.
        var page = b.Post(b.Get("/WebForm/JianLiInfo_e.aspx"), new Dictionary<string, string> { ["txtName"] = "", ["txtSchool"] = "x" },
            button: "btnSure");
        Assert.Contains("Please enter your name", page.Html);
        Assert.DoesNotContain("提交成功", page.Html);
    }
}
