/*
 * Covers the administrator log-in page: the form with its edition choice, a successful log-in that
 * lands on the chosen edition, and refusals for a wrong password or an empty name, which both stay
 * on the log-in page.
 */
using Xunit;

namespace FenlaBex.Tests;

[Collection("site")]
public class LoginTests(SiteFixture site)
{
    [Fact]
    public void LoginPageShowsTheFormWithBothEditions()
    {
        var page = new Browser(site).Get("/Admin/LV/login.aspx");
        Assert.Contains("name=\"AdminName\"", page.Html);
        Assert.Contains("type=\"password\" name=\"AdminPassword\"", page.Html);
        Assert.Contains("<option selected=\"selected\" value=\"0\">中文版</option>", page.Html);
        Assert.Contains("value=\"1\">English</option>", page.Html);
    }

    [Fact]
    public void SeededAdministratorLogsInToTheChosenEdition()
    {
        // "1" selects the English edition, which must come back as edition=1 in the query.
        var page = new Browser(site).LoginAdmin("1");
        Assert.Equal("/Admin/Default.aspx", page.Url.AbsolutePath);
        Assert.Equal("?edition=1", page.Url.Query);
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        var page = new Browser(site).LoginAdmin(password: "wrong");
        Assert.Equal("/Admin/LV/login.aspx", page.Url.AbsolutePath);
        Assert.Contains("alert('用户名或密码错误')", page.Html);
    }

    [Fact]
    public void EmptyUserNameIsRequired()
    {
        var page = new Browser(site).LoginAdmin(user: "");
        Assert.Equal("/Admin/LV/login.aspx", page.Url.AbsolutePath);
        Assert.Contains("请输入用户名", page.Html);
    }
}
