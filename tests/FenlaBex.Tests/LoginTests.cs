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
}
