/*
 * Checks the rank-list page end to end against the running site and the rows loaded from data.sql.
 * Each test opens its own PageSession, changes filters through postbacks in the order a user
 * would, then presses Go or another button. It compares list entries, text boxes, the alert and
 * selected grid columns with expected values. No session is shared, so every test starts from the
 * page's defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The page's jobs on the started site, on the data of data.sql.
public class RankListTests
{
    /// <summary>
    /// Pairs alternate name and value, e.g. Fields("ddlRankBy", "3") gives one entry; an odd last
    /// element is dropped by the integer halving.
    /// </summary>
    static Dictionary<string, string> Fields(params string[] pairs) =>
        Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => pairs[2 * i], i => pairs[2 * i + 1]);

    /// <summary>
    /// Ranks by the value the tests call total and ticks entry 13 of the column list, so the total
    /// column is shown alongside the rank.
    /// </summary>
    static readonly Dictionary<string, string> ByTotal = Fields("ddlRankBy", "3", "cblColumnOrder$13", "13");

    [Fact]
    public void OpenPage_FillsTheFilterListsFromTheData()
    {
        var page = new PageSession();
        // On first load every entry is ticked.
        Assert.Equal(new[] { "*Alpha College", "*Beta College" }, page.Items("cblCollege"));
        Assert.Equal(new[] { "*B.A", "*B.Com", "*B.Sc" }, page.Items("cblDegree"));
        Assert.Equal(new[] { "*Physics", "*Chemistry", "*Commerce", "*History" }, page.Items("cblBranch"));
        Assert.Equal(new[] { "*1", "*2" }, page.Items("cblSem"));
        Assert.Equal(new[] { "2024" }, page.Options("ddlBatch"));
        Assert.Equal(new[] { "Part I", "Part II" }, page.Options("ddlPartType"));
        // The summary box shows a list's label with the count of ticked entries while more than
        // one is ticked.
        Assert.Equal("Branch(4)", page.Value("txtBranch"));
        Assert.Contains("Total Secured Marks", page.Items("cblColumnOrder"));
    }

    [Fact]
    public void TickingCollegeOrDegree_RefillsTheBranches()
    {
        // Unticking Beta College raises its change event, and the expected degrees and branches
        // shrink to Alpha College's.
        var page = new PageSession().Post("cblCollege$1", unset: new[] { "cblCollege$1" });
        Assert.Equal(new[] { "*B.Com", "*B.Sc" }, page.Items("cblDegree"));
        Assert.Equal(new[] { "*Physics", "*Chemistry", "*Commerce" }, page.Items("cblBranch"));
        page.Post("cblDegree$1", unset: new[] { "cblDegree$1" });
        Assert.Equal(new[] { "*Commerce" }, page.Items("cblBranch"));
        // With one degree left ticked, the summary box shows its name instead of a count.
        Assert.Equal("B.Com", page.Value("txtDegree"));
        var beta = new PageSession().Post("cblCollege$0", unset: new[] { "cblCollege$0" });
        Assert.Equal(new[] { "*History" }, beta.Items("cblBranch"));
        Assert.Equal(new[] { "Part I", "Part II" }, beta.Options("ddlPartType"));
    }

    [Fact]
    public void SelectAll_TicksOrUnticksTheListAndTheBoxSaysWhat()
    {
        // Clearing the select-all box unticks the whole list; with no college ticked, the branch
        // list comes back empty.
        var page = new PageSession().Post("chkCollege", unset: new[] { "chkCollege" });
        Assert.Equal(new[] { "Alpha College", "Beta College" }, page.Items("cblCollege"));
        Assert.Equal("--Select--", page.Value("txtCollege"));
        Assert.Empty(page.Items("cblBranch"));
        page.Post("cblCollege$0", Fields("cblCollege$0", "13"));
        Assert.Equal("Alpha College", page.Value("txtCollege"));
        // The select-all box stays unticked while only part of the list is ticked.
        Assert.DoesNotContain("checked", Regex.Match(page.Html, "<input[^>]*chkCollege[^>]*>").Value);
        page.Post("chkCollege", Fields("chkCollege", "on"));
        Assert.Equal(new[] { "*Alpha College", "*Beta College" }, page.Items("cblCollege"));
        Assert.Equal("College(2)", page.Value("txtCollege"));
    }

    [Fact]
    public void SemesterWise_RanksEachSemesterByTotalAndTiesShareARank()
    {
        var page = new PageSession().Go(ByTotal);
        // Ties share a rank and the next rank skips: R1 and R2 both have 150 and get 1, so R3 with
        // 120 gets 3. Ranks restart at 1 for semester 2.
        Assert.Equal(new[] { "Roll No|Semester|Total Secured Marks|Average|CWAM|Grade|Rank",
            "R1|1|150|75|76.67|A|1", "R2|1|150|75|73.33|A|1", "R3|1|120|60|60|B|3", "R4|1|90|90|90|O|4", "R5|1|55|55|55||5",
            "R2|2|65|65|65|B|1", "R3|2|65|65|65|B|1", "R1|2|50|50|50|C|3" },
            page.Columns("Roll No", "Semester", "Total Secured Marks", "Average", "CWAM", "Grade", "Rank"));
    }

    [Fact]
    public void RankByCgpa_OrdersByCreditWeightedGradePoints()
    {
        var page = new PageSession().Go(Fields("ddlRankBy", "0"));
        // The order R4, R1, R2, R3, R5 follows the CWAM values 90, 76.67, 73.33, 60, 55 from the
        // semester-wise test rather than the totals.
        Assert.Equal(new[] { "Roll No|Semester|Rank", "R4|1|1", "R1|1|2", "R2|1|3", "R3|1|4", "R5|1|5", "R2|2|1", "R3|2|1", "R1|2|3" },
            page.Columns("Roll No", "Semester", "Rank"));
    }

    [Fact]
    public void TopRank_KeepsOnlyRanksUpToN()
    {
        var page = new PageSession().Go(Fields("ddlRankBy", "3", "txtTop", "1"));
        // A top value of 1 keeps every row ranked 1, so both pairs of tied students stay.
        Assert.Equal(new[] { "Roll No|Semester|Rank", "R1|1|1", "R2|1|1", "R2|2|1", "R3|2|1" }, page.Columns("Roll No", "Semester", "Rank"));
    }

    [Fact]
    public void Partition_RestartsRanksInEachGroupUnderItsHeading()
    {
        // The department-wise box is ticked in its own postback before Go sends the grouping
        // choice.
        var page = new PageSession().Post("chkDepartmentWise", Fields("chkDepartmentWise", "on"));
        page.Go(Fields("ddlRankBy", "3", "cblGroupBy$4", "4"));
        // Each group gets a heading row and its ranks start again. The second Physics block
        // repeats the semester 2 ranks of the semester-wise test.
        Assert.Equal(new[] { "Roll No|Rank", "Chemistry", "R4|1", "History", "R5|1", "Physics", "R1|1", "R2|1", "R3|3", "Physics", "R2|1", "R3|1", "R1|3" },
            page.Columns("Roll No", "Rank"));
    }

    [Fact]
    public void NoRecords_ShowTheAlertAndOkClosesIt()
    {
        var page = new PageSession().Post("ddlPartType", Fields("ddlPartType", "Part II"));
        // Part II combined with unticking semester 1 leaves nothing to rank.
        page.Post("cblSem$0", unset: new[] { "cblSem$0" }).Go(ByTotal);
        Assert.Equal("No Records Found", page.Alert);
        Assert.DoesNotContain("FpStudentsRankList", page.Html);
        page.Post(button: "btnPopAlertClose");
        // Closing the alert removes its label from the page, not just its text.
        Assert.DoesNotContain("lblAlertMsg", page.Html);
    }

    [Fact]
    public void SubjectWise_RanksEachSubjectOrTheStudentsOverTheTickedSubjects()
    {
        var page = new PageSession().Post("ddlReportType", Fields("ddlReportType", "2"));
        Assert.Equal(new[] { "*Organic", "*Ancient History", "*Mechanics", "*Optics", "*Waves" }, page.Items("cblSubject"));
        // Unticking entries 0, 1 and 4 leaves Mechanics and Optics. Each subject gets its own
        // heading and ranks on that subject's marks alone.
        page.Post(button: "btnGo", set: Fields("cblColumnOrder$13", "13"), unset: new[] { "cblSubject$0", "cblSubject$1", "cblSubject$4" });
        Assert.Equal(new[] { "Roll No|Total Secured Marks|Rank", "PH101 - Mechanics", "R1|80|1", "R2|70|2", "R3|60|3", "PH102 - Optics", "R2|80|1", "R1|70|2", "R3|60|3" },
            page.Columns("Roll No", "Total Secured Marks", "Rank"));
        page.Go(Fields("ddlSubReportType", "Average"));
        // Marks are summed over the ticked subjects: R1 80+70=150, R2 70+80=150, R3 60+60=120,
        // averaged over two to 75, 75 and 60. The tie puts R3 at rank 3.
        Assert.Equal(new[] { "Roll No|Total Secured Marks|Average|Rank", "R1|150|75|1", "R2|150|75|1", "R3|120|60|3" },
            page.Columns("Roll No", "Total Secured Marks", "Average", "Rank"));
        page.Post(button: "btnGo", unset: new[] { "cblSubject$2", "cblSubject$3" });
        // With no subject ticked, Go stops at the alert.
        Assert.Equal("Please Select Subject", page.Alert);
    }

    [Fact]
    public void Consolidate_RanksThePartsTotalLessPenaltyInEachSection()
    {
        var page = new PageSession().Post("ddlReportType", Fields("ddlReportType", "3")).Go(ByTotal);
        // Rows outside any section come first without a heading; each section then ranks its own
        // students from 1.
        Assert.Equal(new[] { "Roll No|Total Secured Marks|Rank", "R4|90|1", "R5|55|2", "Part II A", "R2|210|1", "R1|200|2", "Part II B", "R3|185|1" },
            page.Columns("Roll No", "Total Secured Marks", "Rank"));
        page.Post("ddlPartType", Fields("ddlPartType", "Part II")).Go(ByTotal);
        // Limiting the part to Part II changes the totals to that part's marks only.
        Assert.Equal(new[] { "Roll No|Total Secured Marks|Rank", "Part II A", "R2|70|1", "R1|60|2", "Part II B", "R3|75|1" },
            page.Columns("Roll No", "Total Secured Marks", "Rank"));
    }

    [Fact]
    public void ColumnOrder_TheGridShowsExactlyTheTickedColumns()
    {
        var page = new PageSession().Post("cblColumnOrder$2", unset: new[] { "cblColumnOrder$2" }).Go(ByTotal);
        // The header lists the ticked columns in list order, and the unticked entry 2 is missing.
        Assert.Equal("SNo|College Name|Stream|Edulevel|Course Name|Department Name|Degree Name|Semester|Register No|Roll No|Admission No|Student Name|Total Secured Marks|Average|CWAM|Grade|Rank|Signature Of the HOD",
            page.Grid()[0]);
        page.Post("lbtnRemoveAll").Go(Fields("ddlRankBy", "3"));
        // Rank stays even after every column is removed.
        Assert.Equal("Rank", page.Grid()[0]);
    }

    [Fact]
    public void Export_SendsTheGridAsAFileNamedByTheReportName()
    {
        var page = new PageSession().Go(ByTotal);
        var grid = page.Grid();
        page.Post(button: "btnExcel1", set: Fields("txtexcelname1", "Rank List"));
        // The download is named from the report name box plus .xls; the header value may be
        // quoted, hence the trim.
        Assert.Equal("Rank List.xls", page.Response.Content.Headers.ContentDisposition.FileName.Trim('"'));
        var rows = Regex.Matches(page.Html, "<ss:Row>(.*?)</ss:Row>", RegexOptions.Singleline)
            .Select(r => string.Join("|", Regex.Matches(r.Groups[1].Value, "<ss:Data[^>]*>([^<]*)</ss:Data>").Select(c => c.Groups[1].Value))).ToList();
        // The spreadsheet's rows, header included, carry the same cell texts as the grid shown on
        // the page.
        Assert.Equal(grid, rows);
    }

    [Fact]
    public void ExportWithoutReportName_AsksForIt()
    {
        var page = new PageSession().Go(ByTotal).Post(button: "btnExcel1", set: Fields("txtexcelname1", ""));
        Assert.Contains("Please Enter Your Report Name</span>", page.Html);
        // With no report name the page comes back as HTML with the message instead of a file.
        Assert.Equal("text/html", page.Response.Content.Headers.ContentType.MediaType);
    }

    [Fact]
    public void Print_ShowsTheHeadingOverTheGrid()
    {
        var page = new PageSession().Go(ByTotal);
        var grid = page.Grid();
        page.Post(button: "btnprintmaster1");
        string print = Regex.Match(page.Html, "<div id=\"divPrintView\".*?</div>", RegexOptions.Singleline).Value;
        // The heading joins the filter summaries, the batch, degree and branch, report type and
        // part with " - ".
        Assert.Contains("College(2) - 2024 - B.Sc Physics - Branch(4) - Semester Wise - Part I</span>", print);
        Assert.Contains("window.print()", print);
        // The print copy of the grid is parsed with the same reader as the page grid and must
        // match it row for row.
        Assert.Equal(grid, page.Grid(print));
    }
}
