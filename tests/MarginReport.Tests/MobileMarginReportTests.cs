/*
 * Drives the mobile margin report page as a desktop, tablet or phone browser that opens it from a
 * trading product's link; the query string carries the user, group, dealer and group codes and the
 * user's key. The tests check the key, the segment list, the RMS request rows (read back through
 * site.Sqlite), the grids, paging, the Excel export, the footer popups and the header's hidden
 * fields. The one test that changes an app setting restores it, because the "site" collection
 * shares one site.
 */
using Xunit;

namespace MarginReport.Tests;

/// <summary>Code/TORVEZA/MarginReportM.aspx (code: Reports/MarginReport.aspx.cs) and its controls.</summary>
[Collection("site")]
public class MobileMarginReportTests
{
    private const string Page = "/Code/TORVEZA/MarginReportM.aspx";
    /// <summary>
    /// The address most tests open: product NETNET for user U1 of group G1, with U1's key.
    /// </summary>
    private const string NetNet = Page + "?Product=NETNET&UserId=U1&GroupId=G1&DealerCode=DC1&GroupCode=GC1&Key=KEY-U1";
    private readonly SiteFixture site;

    public MobileMarginReportTests(SiteFixture site)
    {
        this.site = site;
    }

    private Browser SignedIn(string userAgent = Browser.Desktop, string footerType = "")
    {
        return new Browser(site, userAgent).SignIn("U1", footerType);
    }

    /// <summary>
    /// Returns one column's cells below the header row; a header that is not there gives index -1,
    /// and row[-1] then throws.
    /// </summary>
    private static List<string> Column(List<List<string>> grid, string header)
    {
        int index = grid[0].IndexOf(header);
        return grid.Skip(1).Select(row => row[index]).ToList();
    }

    [Fact]
    public void OpenedFromNetNetListsTheUsersSegmentsWithReportTypeOne()
    {
        Browser b = SignedIn().Get(NetNet);

        Assert.Equal(new[] { ("1", "NSE Cash"), ("2", "NSE F&O"), ("3", "MCX") }, b.Options("cmbPeriodicity").Select(o => (o.Value, o.Text)));
        Assert.Contains("disabled", b.Tag("cmbPeriodicity"));
        Assert.Contains("checked", b.Tag("rdReportType_0"));
        Assert.NotNull(b.Tag("HeaderMUC1_CurrentPageHeaderValues"));
        Assert.Equal("What's New", b.Text("FUC_LnkWhatsNew"));
    }

    [Fact]
    public void EachProductNeedsTheUsersKey()
    {
        foreach (string product in new[] { "ODIN", "NETNET" })
        {
            string other = Page + "?Product=" + product + "&UserId=U1&GroupId=G1&DealerCode=DC1&GroupCode=GC1";
            // A wrong key and a missing key are both refused with the same message and an empty
            // segment list.
            foreach (string key in new[] { "&Key=WRONG", "" })
            {
                Browser refused = SignedIn().Get(other + key);
                Assert.Equal("Key passed is incorrect or blank", refused.Text("lblMessage"));
                Assert.Empty(refused.Options("cmbPeriodicity"));
            }

            Browser opened = SignedIn().Get(other + "&Key=KEY-U1");
            Assert.Equal("", opened.Text("lblMessage"));
            Assert.Equal(3, opened.Options("cmbPeriodicity").Count);
        }
    }

    [Fact]
    public void SubmitTypeOneQueuesTheRequestAndTotalsTheUtilizedMargin()
    {
        // Counting before and after keeps the check true however many requests earlier tests
        // queued for U1.
        string before = site.Sqlite("SELECT COUNT(*) FROM RMSQSRequests WHERE DealerId = 'U1' AND ReportType = 1;");
        List<List<string>> grid = SignedIn().Get(NetNet).Post(("rdReportType", "1"), ("btnSubmit", "Submit")).Grid("FTReportGridUC1_grdView");

        Assert.Equal(new[] { "Exchange", "Product type", "Scrip", "Utilized Margin", "Booked P & L", "MTM P & L" }, grid[0]);
        Assert.Equal(new[] { "INFY", "NIFTY", "" }, Column(grid, "Scrip"));
        // The third row is the totals row: its Scrip cell is empty and its Product type cell reads
        // Total.
        Assert.Equal("Total", Column(grid, "Product type")[2]);
        Assert.Equal("3,000.50", Column(grid, "Utilized Margin")[2]);
        Assert.Equal("-9.75", Column(grid, "Booked P & L")[2]);
        Assert.Equal("2.50", Column(grid, "MTM P & L")[2]);
        Assert.Equal((int.Parse(before) + 1).ToString(), site.Sqlite("SELECT COUNT(*) FROM RMSQSRequests WHERE DealerId = 'U1' AND ReportType = 1;"));
        // site.Sqlite returns the selected columns joined by "|"; 32767 is
        // Reports.AllPeriodicities, so a type one request covers every segment.
        Assert.Equal("RMSQS_G1|DC1|GC1|10.2|7|32767|0", site.Sqlite("SELECT QueuePath, DealerCode, GroupCode, ManagerVersion, RequestType, MarketSegmentId, Flag FROM RMSQSRequests WHERE DealerId = 'U1' ORDER BY Id DESC LIMIT 1;"));
    }

    [Fact]
    public void DefaultTemplateDropsUtilizedMarginInstead()
    {
        // "OFF" selects the default template, which shows Margin Utilized and Exposure Margin
        // instead of Utilized Margin.
        site.SetAppSetting("MARGINREPORT_DEFAULT_TEMPLATE_FLAG", "OFF");
        try
        {
            List<List<string>> grid = SignedIn().Get(NetNet).Post(("rdReportType", "1"), ("btnSubmit", "Submit")).Grid("FTReportGridUC1_grdView");
            Assert.Equal(new[] { "Exchange", "Product type", "Scrip", "Margin Utilized", "Exposure Margin", "Booked P & L", "MTM P & L" }, grid[0]);
            Assert.Equal("2,300.00", Column(grid, "Margin Utilized")[2]);
            Assert.Equal("700.50", Column(grid, "Exposure Margin")[2]);
        }
        finally
        {
            // Restoring "ON" in finally stops a failed assertion from leaving the default template
            // on for the other tests of the shared site.
            site.SetAppSetting("MARGINREPORT_DEFAULT_TEMPLATE_FLAG", "ON");
        }
    }

    [Fact]
    public void NoReportWhenTheRequestCannotBeQueued()
    {
        // U2 is expected to get neither an RMSQSRequests row nor a grid: when no request is
        // queued, no report is shown.
        Browser b = new Browser(site).SignIn("U2").Get(Page + "?Product=NETNET&UserId=U2&GroupId=G2&DealerCode=DC2&GroupCode=GC2&Key=KEY-U2")
            .Post(("rdReportType", "1"), ("btnSubmit", "Submit"));

        Assert.Empty(b.Grid("FTReportGridUC1_grdView"));
        Assert.Equal("0", site.Sqlite("SELECT COUNT(*) FROM RMSQSRequests WHERE DealerId = 'U2';"));
    }

    [Fact]
    public void AFailedReportLeavesItsExceptionInTheErrorLog()
    {
        Browser b = SignedIn().Get(Page + "?Product=NETNET&UserId=GONE&GroupId=G9&DealerCode=X&GroupCode=Y&Key=KEY-GONE");

        Assert.Empty(b.Options("cmbPeriodicity"));
        // ErrorLog.WriteLog writes "page method: exception type name", so this finds the Page_Load
        // failure for the unknown user GONE.
        Assert.Contains("MarginReport.aspx Page_Load: NullReferenceException", File.ReadAllText(Path.Combine(site.SiteDir, "App_Data", "ErrorLog.txt")));
    }

    [Fact]
    public void TypeTwoShowsThePeriodicitysSummaryNineToAPage()
    {
        Browser b = SignedIn().Get(NetNet).PostEvent("rdReportType$1", ("rdReportType", "2"));
        Assert.DoesNotContain("disabled", b.Tag("cmbPeriodicity"));

        b.Post(("rdReportType", "2"), ("cmbPeriodicity", "1"), ("btnSubmit", "Submit"));
        List<List<string>> page1 = b.Grid("FTReportGridUC2_grdView");
        Assert.Equal(new[] { "C101", "C102", "C103", "C104", "C105", "C106", "C107", "C108", "C109" }, page1.Skip(1).Take(9).Select(r => r[1]));
        // The request carries 11 for periodicity 1, so it takes the segment's market segment id,
        // not the periodicity value.
        Assert.Equal("11", site.Sqlite("SELECT MarketSegmentId FROM RMSQSRequests WHERE DealerId = 'U1' ORDER BY Id DESC LIMIT 1;"));

        // A GridView pages when its unique id is the event target and the argument is "Page$n";
        // page 2 holds the rest of the rows, C110 to C112.
        List<List<string>> page2 = b.PostEvent("FTReportGridUC2$grdView", ("rdReportType", "2"), ("cmbPeriodicity", "1"), ("__EVENTARGUMENT", "Page$2")).Grid("FTReportGridUC2_grdView");
        Assert.Equal(new[] { "C110", "C111", "C112" }, page2.Skip(1).Take(3).Select(r => r[1]));

        b.Post(("rdReportType", "2"), ("cmbPeriodicity", "3"), ("btnSubmit", "Submit"));
        // Periodicity 3 is expected to have no summary rows, so the grid shows its "No records
        // found" label.
        Assert.Equal("No records found", b.Text("FTReportGridUC2_lblNorecords"));
    }

    [Fact]
    public void ExportSendsEachGridAsADownload()
    {
        Browser b = SignedIn().Get(NetNet).Post(("rdReportType", "1"), ("btnSubmit", "Submit"));
        // An image button posts its click point as name.x and name.y, which is how the export
        // button is pressed here.
        b.Post(("rdReportType", "1"), ("FTReportGridUC1$imgExport.x", "1"), ("FTReportGridUC1$imgExport.y", "1"));
        Assert.Equal("attachment; filename=MarginReport.xls", string.Join("", b.Response.Content.Headers.GetValues("Content-Disposition")));
        Assert.Contains("NIFTY", b.Html);
        Assert.Contains("3,000.50", b.Html);

        b = SignedIn().Get(NetNet).PostEvent("rdReportType$1", ("rdReportType", "2"))
            .Post(("rdReportType", "2"), ("cmbPeriodicity", "2"), ("btnSubmit", "Submit"))
            .Post(("rdReportType", "2"), ("cmbPeriodicity", "2"), ("FTReportGridUC2$imgExport.x", "1"), ("FTReportGridUC2$imgExport.y", "1"));
        Assert.Equal("application/vnd.ms-excel", b.Response.Content.Headers.ContentType.MediaType);
        Assert.Contains("C900", b.Html);
        // No __VIEWSTATE in the download shows that the response holds the grid alone, not the
        // whole page.
        Assert.DoesNotContain("__VIEWSTATE", b.Html);
    }

    [Fact]
    public void AdvancedFundsViewShowsTypeTwoAtOnceWithoutTheDroppedColumns()
    {
        var dropped = new Dictionary<string, string[]>
        {
            ["LU"] = new[] { "Booked P & L", "MTM P & L" },
            ["BPL"] = new[] { "MTM P & L", "Utilized Margin" },
            ["MPL"] = new[] { "Booked P & L", "Utilized Margin" },
        };
        foreach ((string rptType, string[] gone) in dropped)
        {
            Browser b = SignedIn().Get(NetNet + "&AdvFundsView=Y&RptType=" + rptType + "&Periodicity=2");
            List<List<string>> grid = b.Grid("FTReportGridUC2_grdView");
            Assert.Equal("C900", grid[1][1]);
            // Each RptType drops its own two columns, and Margin Utilized and Exposure Margin are
            // absent in all three cases.
            Assert.Empty(grid[0].Intersect(gone.Append("Margin Utilized").Append("Exposure Margin")));
            // The advanced funds view is written without the popup header.
            Assert.Null(b.Tag("PopupHeader1_divTopHeader").NullIfEmpty());
        }
    }

    [Fact]
    public void TabletGetsNumberCellsClassedTaR()
    {
        Browser b = SignedIn(Browser.Tablet).Get(NetNet).Post(("rdReportType", "1"), ("btnSubmit", "Submit"));
        // The first data row is found by its row class "bc6 h25"; the tablet cell keeps the raw
        // value 1000.5 rather than a formatted one.
        string firstRow = System.Text.RegularExpressions.Regex.Match(b.Html, "<tr class=\"bc6 h25\">(.*?)</tr>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
        Assert.Contains("<td class=\"taR\">1000.5</td>", firstRow);
    }

    [Fact]
    public void PhoneGetsTheUsersReportsMenu()
    {
        Browser b = SignedIn(Browser.Phone).Get(NetNet);
        string menu = b.Tag("PMUC1_ReportMenu") + b.Text("PMUC1_ReportMenu");
        Assert.Contains("<a href=\"/Code/TORVEZA/MarginReportM.aspx\">Margin Report</a>", b.Html);
        Assert.Contains("<a href=\"/Code/TORVEZA/TradeBook.aspx\">Trade Book</a>", b.Html);
        // This is FTTreeView output with ExpandOnMouseOver: sub-menus start with display:none,
        // only entries with children get onmouseover, no onmouseout appears, and an entry without
        // an address links to "#".
        Assert.Contains("<a href=\"#\">Ledgers</a><ul style=\"display:none\"><li><a href=\"/Code/TORVEZA/Ledger.aspx\">Ledger</a></li>"
            + "<li onmouseover=\"this.lastChild.style.display='block'\"><a href=\"#\">Statements</a><ul style=\"display:none\">"
            + "<li><a href=\"/Code/TORVEZA/Daily.aspx\">Daily</a></li></ul></li></ul></li></ul>", b.Html);
        Assert.Contains("Reports", menu);
        Assert.Contains("<a href=\"/Code/TORVEZA/Payout.aspx\">Payout</a>", b.Html);
    }

    [Fact]
    public void WithoutSignInThePageSendsToTheSignOutMessage()
    {
        Browser b = new Browser(site).Get(NetNet);
        // HttpClient follows the redirect, so the final request address is the sign-out message
        // page.
        Assert.EndsWith("/stubs/SignOutMessage.aspx", b.Response.RequestMessage.RequestUri.AbsolutePath);
    }

    [Fact]
    public void FooterShowsWhatsNewVersionAndContactUs()
    {
        Browser b = SignedIn().Get(NetNet);
        // The footer's popups render only in a response whose request showed them
        // (ModalPopupExtender), so none is written on the first GET.
        Assert.Null(b.Tag("FUC_pnlWhatsNew").NullIfEmpty());
        Assert.Null(b.Tag("FUC_LnkFooterAccept").NullIfEmpty());

        // Text strips tags before decoding, so a literal <b> means the alert text was HTML-encoded
        // on the page and not rendered as bold.
        Assert.Equal("Newest alert for <b>all</b>", b.PostEvent("FUC$LnkWhatsNew").Text("FUC_NewData"));
        Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", b.PostEvent("FUC$LnkVersion").Text("FUC_LblAppversion"));
        Assert.Null(b.Post(("FUC$btnVersionOk", "OK")).Tag("FUC_pnlVersion").NullIfEmpty());
        Assert.NotNull(b.PostEvent("FUC$LnkContactUs").Tag("FUC_pnlContactUs").NullIfEmpty());
    }

    [Fact]
    public void FormFooterStoresTheAcceptanceOnlyWhenTicked()
    {
        // IndirectClient is footer type 11 in FTEnum.FooterPageType; signing in with it brings up
        // the accept footer.
        Browser b = SignedIn(footerType: "IndirectClient").Get(NetNet);
        Assert.Equal("I have read this form and accept its terms.", b.Text("FUC_lblFooterMessage"));
        Assert.Equal("Accept", b.Text("FUC_LnkFooterAccept"));

        // hidChkIsAccept carries the tick: "0" must store no FooterDetails row, and "1" stores one
        // with IsAccept 1 for login 1.
        b.PostEvent("FUC$LnkFooterAccept", ("FUC$hidChkIsAccept", "0"));
        Assert.Equal("0", site.Sqlite("SELECT COUNT(*) FROM FooterDetails WHERE Fk_LoginId = 1;"));
        b.PostEvent("FUC$LnkFooterAccept", ("FUC$hidChkIsAccept", "1"));
        Assert.Equal("1", site.Sqlite("SELECT IsAccept FROM FooterDetails WHERE Fk_LoginId = 1;"));
    }

    [Fact]
    public void HeaderKeepsThePreviousPageAndMarksMissingXmlData()
    {
        Browser b = SignedIn();
        // The second argument is sent as the Referer header, here the page's own address on the
        // site.
        b.Get(NetNet, site.BaseUrl + NetNet);
        Assert.Contains("class=\"hdrToolbar\"", b.Tag("HeaderMUC1_CurrentPageHeaderValues"));
        // "!" is the value the header gives hidControlXmlData when the session holds no control
        // XML data.
        Assert.Contains("value=\"!\"", b.Tag("HeaderMUC1_hidControlXmlData"));
        // Tag returns raw markup, so the & in the expected address appears as &amp;.
        Assert.Contains("value=\"" + (site.BaseUrl + NetNet).Replace("&", "&amp;") + "\"", b.Tag("HeaderMUC1_hidPrevPageName"));

        b.Get(NetNet, "http://elsewhere.example/start.aspx");
        // A referer from another site is replaced by the page-not-found address.
        Assert.Contains("value=\"/reports/queryBuilder_pagenotfound.aspx\"", b.Tag("HeaderMUC1_hidPrevPageName"));
    }
}

/// <summary>
/// Tag returns "" when no element has the id; NullIfEmpty lets Assert.Null and Assert.NotNull test
/// whether an element was written.
/// </summary>
internal static class StringExtensions
{
    public static string NullIfEmpty(this string s) => string.IsNullOrEmpty(s) ? null : s;
}
