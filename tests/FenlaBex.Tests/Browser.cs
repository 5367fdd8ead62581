/*
 * Acts as a minimal scripted browser for ASP.NET WebForms pages. Each Browser owns an HttpClient
 * with its own cookie container that follows redirects, so a Page's Url is the final address after
 * any redirect. Send turns every response into a Page and runs ParseForm, which records the form's
 * action and the values a browser would submit. Post copies those fields, applies overrides, adds
 * the clicked button or __EVENTTARGET and sends the result to the form action, so hidden fields
 * such as view state travel back unchanged.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;

namespace FenlaBex.Tests;

/// <summary>A page as the browser got it: its final address, status, text and form fields.</summary>
public sealed class Page
{
    public Uri Url { get; init; }
    public HttpStatusCode Status { get; init; }
    public string Html { get; init; }
    /// <summary>The form's fields with the values a browser would send (submit buttons left out).</summary>
    public Dictionary<string, string> Fields { get; } = new();
    public string FormAction { get; set; }
    /// <summary>
    /// Checks both the raw and the HTML-decoded text, so entity-encoded characters still match.
    /// </summary>
    public bool Contains(string text) => Html.Contains(text) || WebUtility.HtmlDecode(Html).Contains(text);
    public override string ToString() => Url + " " + (int)Status + "\n" + Html;
}

/// <summary>One visitor with its own cookies: GET, and post-backs carrying the page's state and fields.</summary>
public sealed class Browser
{
    readonly HttpClient http;
    readonly string baseUrl;

    public Browser(SiteFixture site)
    {
        baseUrl = site.BaseUrl;
        // The generous timeout gives the site room to answer slow first requests.
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true })
        { Timeout = TimeSpan.FromMinutes(3) };
    }

    /// <summary>A name no other test uses: the prefix and 8 random hex digits.</summary>
    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>Logs in on the back office's login page; edition "0" Chinese, "1" English.</summary>
    public Page LoginAdmin(string edition = "0", string user = "admin", string password = "admin") =>
        Post(Get("/Admin/LV/login.aspx"), new Dictionary<string, string>
            { ["AdminName"] = user, ["AdminPassword"] = password, ["DdlEdition"] = edition }, button: "SureBtn");

    public Page Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(baseUrl), path)));

    /// <summary>Posts the page's form back: its fields, overridden by <paramref name="fields"/>, plus the
    /// clicked button (name) or the __EVENTTARGET of a link/auto-post-back control; files as multipart.</summary>
    public Page Post(Page page, IDictionary<string, string> fields = null, string button = null,
        string eventTarget = null, string eventArgument = "", IDictionary<string, (string FileName, byte[] Bytes)> files = null)
    {
        var values = new Dictionary<string, string>(page.Fields);
        // A null override removes the field altogether, so nothing is sent for it.
        if (fields != null) foreach (var f in fields) if (f.Value == null) values.Remove(f.Key); else values[f.Key] = f.Value;
        if (button != null)
        {
            var m = Regex.Match(page.Html, "<input[^>]*name=\"" + Regex.Escape(button) + "\"[^>]*>");
            // A browser sends the clicked button's value attribute under its name; this falls back
            // to an empty value when the input is not found.
            values[button] = m.Success ? Attr(m.Value, "value") ?? "" : "";
        }
        // The event argument defaults to empty, which is what a plain link post-back sends.
        if (eventTarget != null) { values["__EVENTTARGET"] = eventTarget; values["__EVENTARGUMENT"] = eventArgument; }
        HttpContent content;
        if (files == null)
            content = new FormUrlEncodedContent(values);
        else
        {
            var multi = new MultipartFormDataContent();
            // Part names are quoted for the multipart content-disposition header.
            foreach (var v in values) multi.Add(new StringContent(v.Value, Encoding.UTF8), Quote(v.Key));
            foreach (var f in files)
            {
                var file = new ByteArrayContent(f.Value.Bytes);
                file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                multi.Add(file, Quote(f.Key), Quote(f.Value.FileName));
            }
            content = multi;
        }
        // The form action is decoded and resolved against the page's address; with no action, the
        // form posts back to the page itself.
        var target = new Uri(page.Url, WebUtility.HtmlDecode(page.FormAction ?? page.Url.ToString()));
        return Send(new HttpRequestMessage(HttpMethod.Post, target) { Content = content });
    }

    static string Quote(string s) => "\"" + s + "\"";

    Page Send(HttpRequestMessage request)
    {
        using var response = http.Send(request);
        // The body is decoded as UTF-8 whatever the response header says.
        var bytes = response.Content.ReadAsByteArrayAsync().Result;
        var page = new Page
        {
            Url = response.RequestMessage.RequestUri,
            Status = response.StatusCode,
            Html = Encoding.UTF8.GetString(bytes),
        };
        ParseForm(page);
        return page;
    }

    /// <summary>Raw bytes of a URL (pictures), with the status.</summary>
    public (HttpStatusCode Status, byte[] Bytes, string ContentType) GetBytes(string url)
    {
        using var response = http.GetAsync(new Uri(new Uri(baseUrl), url)).Result;
        return (response.StatusCode, response.Content.ReadAsByteArrayAsync().Result, response.Content.Headers.ContentType?.MediaType);
    }

    static string Attr(string tag, string name)
    {
        // The leading \s keeps, for example, "name" from matching inside "data-name". Group 2
        // holds a double-quoted value and group 3 a single-quoted one; unquoted values are not
        // found and give null.
        var m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }

    static void ParseForm(Page page)
    {
        // Only the first form tag supplies the action, but the fields below are collected from the
        // whole page.
        var form = Regex.Match(page.Html, "<form[^>]*>", RegexOptions.IgnoreCase);
        if (!form.Success) return;
        page.FormAction = Attr(form.Value, "action");
        foreach (Match m in Regex.Matches(page.Html, "<input[^>]*>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant();
            // Buttons are skipped because Post sends only the one that was clicked. File inputs
            // are sent only through Post's files argument.
            if (name == null || type is "submit" or "button" or "image" or "reset" or "file") continue;
            if (type is "checkbox" or "radio")
            {
                // Only checked boxes and radios are kept, with "on" when they have no value. Among
                // radios sharing a name, the last checked one wins.
                if (Regex.IsMatch(m.Value, "\\schecked", RegexOptions.IgnoreCase)) page.Fields[name] = Attr(m.Value, "value") ?? "on";
                continue;
            }
            page.Fields[name] = Attr(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(page.Html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            var name = Attr(m.Groups[1].Value, "name");
            // Leading line breaks are trimmed, as browsers drop the newline that follows
            // <textarea>.
            if (name != null) page.Fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        }
        foreach (Match m in Regex.Matches(page.Html, "<select([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            var name = Attr(m.Groups[1].Value, "name");
            if (name == null) continue;
            var options = Regex.Matches(m.Groups[2].Value, "<option[^>]*>", RegexOptions.IgnoreCase);
            // The selected option wins; with none selected the first option is used, and an empty
            // select sends nothing.
            var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Value, "\\sselected", RegexOptions.IgnoreCase)) ?? options.FirstOrDefault();
            if (chosen != null) page.Fields[name] = Attr(chosen.Value, "value") ?? "";
        }
    }
}
