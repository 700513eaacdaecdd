/*
 * Drives the desktop margin report page through a signed-in Browser, posting its form as the
 * page's controls would, and checks the client list, the two result grids and the validation
 * message. Each test signs in afresh as U2 or U3, so the tests share only the site of the "site"
 * collection.
 */
using Xunit;

namespace MarginReport.Tests;

/// <summary>Code/TORVEZA/MarginReport.aspx, the desktop page of the TORVEZA margin report.</summary>
[Collection("site")]
public class DesktopMarginReportTests
{
    private const string Page = "/Code/TORVEZA/MarginReport.aspx";
    private readonly SiteFixture site;

    public DesktopMarginReportTests(SiteFixture site)
    {
        this.site = site;
    }

    private Browser Open(string userId)
    {
        return new Browser(site).SignIn(userId).Get(Page);
    }

    /// <summary>
    /// Every submit asks for all clients ("--ALL--"); the btnSubmit pair names the button so that
    /// the page raises its click.
    /// </summary>
    private static (string, string)[] Submit(string reportType, string segment)
    {
        return new[] { ("rdReportType", reportType), ("cmbSegment", segment), ("cmbClient", "--ALL--"), ("btnSubmit", "Submit") };
    }

    [Fact]
    public void OpensWithAllClientsSelectedAndThePopupHeaderHidden()
    {
        Browser b = Open("U2");

        Assert.Equal(new[] { ("--ALL--", true), ("C1", false), ("C2", false) }, b.Options("cmbClient").Select(o => (o.Value, o.Selected)));
        // Tag returns "" when no element has the id, so this asserts that the popup header is not
        // written at all.
        Assert.Equal("", b.Tag("PopupHeader1_divTopHeader"));
        Assert.Contains("return ShowWaitDiv();", b.Tag("btnSubmit"));
    }

    [Fact]
    public void TypeOneShowsTheRowsAndTheLimitedClientEntries()
    {
        Browser b = Open("U2").Post(Submit("1", "0"));

        List<List<string>> grid = b.Grid("FTReportGridUC1_grdView");
        Assert.Equal(new[] { "Params", "Client_Code", "Exchange", "Total_Margin", "Margin_Utilized", "Available_Margin" }, grid[0]);
        Assert.Equal(new[] { "CLIENT", "C1", "NSE", "500", "200", "300" }, grid[1]);
        Assert.Equal(2, grid.Count);
        Assert.Equal(new[] { "--ALL--", "LIMITED_BY_SPEC_POA", "LIMITED_NOT_BY_SPEC_POA", "C1", "C2" }, b.Options("cmbClient").Select(o => o.Value));
    }

    [Fact]
    public void TypeTwoNameRowsNeedASegmentAndAreSummed()
    {
        // rdReportType$1 is the second radio item; raising it first switches the page to type two
        // before the submit with segment 0.
        Browser b = Open("U2").PostEvent("rdReportType$1", ("rdReportType", "2")).Post(Submit("2", "0"));
        Assert.Equal("Please Select Segment", b.Text("lblMessage"));
        Assert.Contains("color:Red", b.Tag("lblMessage"));
        Assert.Empty(b.Grid("FTReportGridUC2_grdView"));

        List<List<string>> grid = b.Post(Submit("2", "1")).Grid("FTReportGridUC2_grdView");
        // The expected cells agree with each other: 10.5 + 2 + 100 + 3.25 = 115.75 in this row,
        // and 15 + 3 + 150 + 5 = 173 in the totals row grid[3].
        Assert.Equal(new[] { "NAME", "C1", "NSE", "10.5", "2", "100", "3.25", "115.75" }, grid[1]);
        Assert.Equal(new[] { "", "", "", "15.00", "3.00", "150.00", "5.00", "173.00" }, grid[3]);
    }

    [Fact]
    public void TypeTwoOtherRowsShowInTheFirstGrid()
    {
        Browser b = Open("U3").PostEvent("rdReportType$1", ("rdReportType", "2")).Post(Submit("2", "0"));

        List<List<string>> grid = b.Grid("FTReportGridUC1_grdView");
        Assert.Equal(new[] { "CLIENT", "C3", "BSE", "7", "0", "70", "2", "79" }, grid[1]);
        // Text gives null when no element with the id exists, so the message label is absent here.
        Assert.Null(b.Text("lblMessage"));
    }

    [Fact]
    public void ChangingTheReportTypeHidesTheResult()
    {
        Browser b = Open("U2").Post(Submit("1", "0"));
        Assert.NotEmpty(b.Grid("FTReportGridUC1_grdView"));

        b.PostEvent("rdReportType$1", ("rdReportType", "2"));
        Assert.Empty(b.Grid("FTReportGridUC1_grdView"));
        Assert.Contains("display:none", b.Tag("ocDiv"));
    }
}
