using System.Net;
using System.Text.RegularExpressions;

namespace MarginReport.Tests;

/// <summary>
/// A browser session on the site: keeps the cookie, and posts a page back with its hidden fields
/// and the control values a user sets.
/// </summary>
public sealed class Browser
{
    public const string Desktop = "Mozilla/5.0 (X11; Linux x86_64) Chrome/120.0";
    public const string Phone = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148";
    public const string Tablet = "Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X)";

    private readonly HttpClient client;
    private readonly string userAgent;
    public HttpResponseMessage Response;
    public string Html;

    public Browser(SiteFixture site, string userAgent = Desktop)
    {
        client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(site.BaseUrl), Timeout = TimeSpan.FromMinutes(3) };
        this.userAgent = userAgent;
    }

    public Browser SignIn(string userId, string footerType = "")
    {
        return Get("/stubs/SignIn.aspx?UserId=" + userId + "&FooterType=" + footerType + "&ReturnUrl=/stubs/SignOutMessage.aspx");
    }

    public Browser Get(string url, string referer = null)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
        if (referer != null)
        {
            request.Headers.Referrer = new Uri(referer);
        }
        return Send(request);
    }

    /// <summary>Posts the current page back to its address with its hidden fields and these values.</summary>
    public Browser Post(params (string Name, string Value)[] values)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
        {
            form[Attribute(input.Value, "name")] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
        }
        foreach ((string name, string value) in values)
        {
            form[name] = value;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, Response.RequestMessage.RequestUri) { Content = new FormUrlEncodedContent(form) });
    }

    /// <summary>Raises a server event the way a link's __doPostBack does.</summary>
    public Browser PostEvent(string target, params (string Name, string Value)[] values)
    {
        return Post(values.Append(("__EVENTTARGET", target)).ToArray());
    }

    /// <summary>The text of the element with this id, without its tags.</summary>
    public string Text(string id)
    {
        Match m = Regex.Match(Html, "<(\\w+)[^>]*id=\"" + id + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")).Trim() : null;
    }

    /// <summary>The rows of a grid as lists of cell texts, the header row first.</summary>
    public List<List<string>> Grid(string id)
    {
        Match table = Regex.Match(Html, "<table[^>]*id=\"" + id + "\"[^>]*>(.*?)</table>", RegexOptions.Singleline);
        return Regex.Matches(table.Groups[1].Value, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline)
            .Select(row => Regex.Matches(row.Groups[1].Value, "<t[hd][^>]*>(.*?)</t[hd]>", RegexOptions.Singleline)
                .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Groups[1].Value, "<[^>]*>", "")).Replace("\u00a0", "").Trim()).ToList())
            .ToList();
    }

    /// <summary>The options of a select: (value, text, selected).</summary>
    public List<(string Value, string Text, bool Selected)> Options(string id)
    {
        Match select = Regex.Match(Html, "<select[^>]*id=\"" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline);
        return Regex.Matches(select.Groups[1].Value, "<option([^>]*)>(.*?)</option>", RegexOptions.Singleline)
            .Select(o => (Attribute(o.Value, "value"), WebUtility.HtmlDecode(o.Groups[2].Value), o.Groups[1].Value.Contains("selected")))
            .ToList();
    }

    public string Tag(string id)
    {
        return Regex.Match(Html, "<[^>]*id=\"" + id + "\"[^>]*>").Value;
    }

    private Browser Send(HttpRequestMessage request)
    {
        request.Headers.UserAgent.ParseAdd(userAgent);
        Response = client.SendAsync(request).Result;
        Html = Response.Content.ReadAsStringAsync().Result;
        return this;
    }

    private static string Attribute(string tag, string name)
    {
        Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }
}
