/*
 * Drives the rank-list page of a running site over HTTP as a browser would. The constructor loads
 * the test data once and GETs the page, and Post rebuilds the form from the last HTML, applies the
 * caller's changes and posts it back. The other members read lists, fields, the alert and the grid
 * from whatever HTML came back last. Html and Response are replaced on every Post. The one
 * HttpClient with its cookie container keeps cookies between requests.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

// A browser's view of the started site's page: GET it, then post back a control's event with the form as it stands.
public class PageSession
{
    const string Url = "http://127.0.0.1:8080/CoeMod/OverallSubjectWisePartWiseRankList.aspx";
    /// <summary>
    /// Controls in the master page's content area post under this name prefix; Value and Alert read
    /// client ids in the underscore form instead.
    /// </summary>
    public const string NamePrefix = "ctl00$MainContent$";
    /// <summary>
    /// Static, so data.sql is loaded once per test run rather than once per session.
    /// </summary>
    static bool loaded;
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public string Html;
    public HttpResponseMessage Response;

    public PageSession()
    {
        // Locking on the shared constant makes concurrent constructors wait, so only one of them
        // runs psql.
        lock (Url)
        {
            if (!loaded)
            {
                var psql = Process.Start(new ProcessStartInfo("psql", "-h 127.0.0.1 -U coemod -d coemod -q -v ON_ERROR_STOP=1 -f data.sql") { Environment = { ["PGPASSWORD"] = "coemod" } });
                psql.WaitForExit();
                // A failed load stops the test here rather than letting it run against tables that
                // were not loaded.
                if (psql.ExitCode != 0) throw new System.Exception("psql could not load data.sql");
                loaded = true;
            }
        }
        Html = client.GetStringAsync(Url).Result;
    }

    Dictionary<string, string> Form()
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input([^>]*)>"))
        {
            // A missing type counts as text, as browsers treat it.
            string attributes = input.Groups[1].Value, name = Attr(attributes, "name"), type = Attr(attributes, "type") ?? "text";
            // Buttons are left out because a browser sends only the one clicked; Post adds that
            // one by name.
            if (name == null || attributes.Contains("disabled=\"disabled\"") || type == "submit" || type == "image") continue;
            // Unticked checkboxes send nothing, and a ticked one without a value sends "on".
            if (type != "checkbox" || attributes.Contains("checked=\"checked\"")) form[name] = WebUtility.HtmlDecode(Attr(attributes, "value") ?? "on");
        }
        foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            // The option must have selected written before value; a select with no selected option
            // is not sent.
            Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (option.Success) form[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        return form;
    }

    static string Attr(string tag, string name)
    {
        Match m = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value : null;
    }

    /// <summary>Posts the form: target raises its change event, button its click; set and unset change fields first.</summary>
    public PageSession Post(string target = "", Dictionary<string, string> set = null, string[] unset = null, string button = null)
    {
        var form = Form();
        // Stands in for what the postback script writes when an auto-postback control changes;
        // empty means no change event is raised.
        form["__EVENTTARGET"] = target == "" ? "" : NamePrefix + target;
        form["__EVENTARGUMENT"] = "";
        // Unset runs before set, so a name given to both ends up set.
        foreach (string name in unset ?? new string[0]) form.Remove(NamePrefix + name);
        foreach (var field in set ?? new Dictionary<string, string>()) form[NamePrefix + field.Key] = field.Value;
        // Only the field's presence marks the button as clicked, so any value serves.
        if (button != null) form[NamePrefix + button] = "x";
        Response = client.PostAsync(Url, new FormUrlEncodedContent(form)).Result;
        Html = Response.Content.ReadAsStringAsync().Result;
        return this;
    }

    public PageSession Go(Dictionary<string, string> set = null) => Post(set: set, button: "btnGo");

    /// <summary>The texts of a list's entries, "*" before each ticked one.</summary>
    public List<string> Items(string list) => Regex.Matches(Html, "name=\"" + Regex.Escape(NamePrefix + list) + "\\$\\d+\"([^>]*)>\\s*<label[^>]*>([^<]*)")
        .Select(m => (m.Groups[1].Value.Contains("checked") ? "*" : "") + WebUtility.HtmlDecode(m.Groups[2].Value)).ToList();

    /// <summary>
    /// Searches only from the select's name to the first closing select tag after it, so options of
    /// later selects are not included.
    /// </summary>
    public List<string> Options(string list) => Regex.Matches(Regex.Match(Html, "name=\"" + Regex.Escape(NamePrefix + list) + "\".*?</select>", RegexOptions.Singleline).Value, "<option[^>]*>([^<]*)")
        .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();

    /// <summary>
    /// Gives null when the input or its value attribute is absent.
    /// </summary>
    public string Value(string id) => WebUtility.HtmlDecode(Attr(Regex.Match(Html, "<input[^>]*id=\"ctl00_MainContent_" + id + "\"[^>]*>").Value, "value"));

    /// <summary>
    /// Empty when the alert label is not on the page.
    /// </summary>
    public string Alert => Regex.Match(Html, "id=\"ctl00_MainContent_lblAlertMsg\"[^>]*>([^<]*)").Groups[1].Value;

    /// <summary>The grid's rows, header first, each row's cells joined by '|'.</summary>
    public List<string> Grid(string html = null) => Regex.Matches(Regex.Match(html ?? Html, "<table id=\"ctl00_MainContent_FpStudentsRankList\".*?</table>", RegexOptions.Singleline).Value, "<tr>(.*?)</tr>")
        .Select(r => string.Join("|", Regex.Matches(r.Groups[1].Value, "<t[hd][^>]*>(.*?)</t[hd]>").Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)))).ToList();

    /// <summary>The named columns of the grid's rows, header first, joined by '|'.</summary>
    public List<string> Columns(params string[] names)
    {
        // Group headings arrive as one-cell rows, e.g. "Physics".
        var rows = Grid().Select(r => r.Split('|')).ToList();
        // Positions are found once in the header row, in the order the names are given.
        var index = names.Select(n => System.Array.IndexOf(rows[0], n)).ToList();
        // One-cell rows are kept whole, so headings stay between their groups.
        return rows.Select(r => r.Length == 1 ? r[0] : string.Join("|", index.Select(i => r[i]))).ToList();
    }
}
