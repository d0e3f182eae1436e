/*
 * Builds a student rank list from exam marks, filtered by college, stream, education level, batch,
 * degree, branch, semester, part type and subjects. On the first request Page_Load fills the
 * cascading filter lists, sets up the form and runs a semester-wise report; each later filter
 * change rebuilds only the lists after it. btnGo_Click reads the report type (value "2" is
 * subject-wise, "3" is part-wise, anything else is semester-wise), and generateReport then builds
 * an SQL where fragment, fetches marks through getDs and passes them to one of three sheet
 * builders. Each builder turns marks into report rows with reportRow and marksSummary and sorts
 * them into groups with rankRow; rankAndWrite then ranks the rows and writes the spread sheet,
 * which can be exported to Excel or printed. The semester counts, report heading and column order
 * are kept in ViewState between postbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Services;
public partial class CoeMod_SubjectsPartWiseRankList : System.Web.UI.Page
{
    /// <summary>
    /// Kept in ViewState so it survives postbacks; a missing entry converts to 0. It is set only on
    /// the first request, and generateReport drops the second format when it is 1 while
    /// semStrengthsub is not.
    /// </summary>
    int semStrength { get { return Convert.ToInt32(ViewState["semStrength"]); } set { ViewState["semStrength"] = value; } }
    /// <summary>
    /// Set on the first request with empty last two arguments; in the subject-wise path a value of
    /// 1 leaves only the first format.
    /// </summary>
    int semStrengthsub { get { return Convert.ToInt32(ViewState["semStrengthsub"]); } set { ViewState["semStrengthsub"] = value; } }
    static int semStrengthsubK = 0;
    static bool semSubWiseforRank = false;
    static concen objSave = new concen();
    static bool semSubstrandSubnameWise = false;
    /// <summary>
    /// Parameters for the Proc_Common_Marksfetch call on the first load; it is cleared before
    /// filling because Hashtable.Add throws on a key that is already present.
    /// </summary>
    Hashtable marksFetchParameters = new Hashtable();
    string[] rankByCriteria = new string[] { "CGPA", "CWAM", "Average", "Over All" };
    /// <summary>
    /// Order matters: btnGo_Click keeps the selected index as subjectFormat, where index 0 gives
    /// per-subject ranking and any other index gives one row per student, and the text "Average"
    /// sets subjectAverage.
    /// </summary>
    string[] totalFormats = new string[] { "Total", "Average" };
    string[] subjectTotalFormats = new string[] { "Individual Subject Total", "Cumulative Subject Total" };
    /// <summary>
    /// These flags start false on every request and only btnGo_Click sets them, so the report built
    /// from Page_Load always takes the semester-wise path.
    /// </summary>
    bool partwise = false;
    bool subjectwise = false;
    bool semstrandrunwise = false;

    /// <summary>
    /// Validates the part type and report type, builds the where fragment, refills the format
    /// lists, clears the sheet, adds the header columns, fetches the marks and hands them to the
    /// matching sheet builder.
    /// </summary>
    void generateReport()
    {
        // Rebuilt first so that the later Replace calls work on a fresh heading rather than on the
        // one kept in ViewState from an earlier request.
        bindReportHeading();
        string selectWhere;
        if (subjectwise)
        {
            // With no part types there is nothing to filter on, so the method returns before the
            // sheet is touched.
            if (ddlPartType.Items.Count == 0)
                return;
            string[] formats = subjectTotalFormats;
            selectWhere = string.Empty;
            // Names are compared trimmed and in lower case, so " PART III " matches and adds " and
            // Parttype='III'"; "No Group" maps to Parttype='No Group'.
            if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part i")
            {
                formats = totalFormats;
                selectWhere = " and Parttype='I'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part ii")
            {
                formats = totalFormats;
                selectWhere = " and Parttype='II'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part iii")
            {
                formats = totalFormats;
                selectWhere = " and Parttype='III'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part iv")
            {
                formats = totalFormats;
                selectWhere = " and Parttype='IV'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part v")
            {
                formats = totalFormats;
                selectWhere = " and Parttype='V'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "no group")
            {
                formats = totalFormats;
                selectWhere = " and Parttype='No Group'";
            }
            else if (ddlPartType.Items.Count > 0)
            {
                string partTypeName = ddlPartType.SelectedItem.Text.Trim();
                reportHeading = reportHeading.Replace("PartType", partTypeName);
                formats = totalFormats;
                selectWhere = " and Parttype='" + SqlText(partTypeName) + "'";
            }
            // Both format lists are rebuilt on every run so they match the current part type;
            // ddlRankBySubject is left empty.
            ddlRankBySubject.Items.Clear();
            ddlSubReportType.Items.Clear();
            ddlSubReportType.Items.Add(formats[0]);
            ddlSubReportType.Items.Add(formats[1]);
            // With a single semester only the first format, "Total", remains.
            if (semStrengthsub == 1)
                ddlSubReportType.Items.RemoveAt(1);
            // For a drop-down list, CheckBoxDuplicates returns "1" only when a later entry repeats
            // the first entry's text; in that case the second entry is selected.
            if (CheckBoxDuplicates(ddlSubReportType) == "1")
            {
                ddlSubReportType.SelectedIndex = 1;
            }
        }
        else
        {
            if (cblGroupBy.Items.Count == 0)
            {
                btnGo_Click(this, EventArgs.Empty);
            }
            if (cblGroupBy.Items.Count == 0)
                return;

            // partTypeDisplayValue clears and refills ddlPartType, so the current choice is saved
            // first. Entries are added as plain text, which makes value and text equal, so
            // selectText can restore the choice by text when it is still listed.
            string partChosen = ddlPartType.SelectedValue;
            partTypeDisplayValue();
            selectText(ddlPartType, partChosen);

            selectWhere = string.Empty;

            // Puts the report type's name where the heading holds the word ReportType.
            if (ddlReportType.Items.Count > 0)
            {
                string subReportTypeName = ddlReportType.SelectedItem.Text.Trim();
                reportHeading = reportHeading.Replace("ReportType", subReportTypeName);                
            }

            // FindByText maps the shown name back to its Parttype code; for example "Part II"
            // becomes "II", because LoadPartType builds each name as 'Part ' plus a code of up to
            // three characters. The shown name must therefore exist in cblPartType.
            if (ddlPartType.Items.Count > 0)
            {
                string partTypeName = ddlPartType.SelectedItem.Text.Trim();
                selectWhere += " and Parttype='" + SqlText(cblPartType.Items.FindByText(partTypeName).Value) + "'";
                reportHeading = reportHeading.Replace("PartType", partTypeName);
                if (partTypeName.Trim().ToLower() != "part i")
                {
                    for (int row = 0; row < cblColumnOrder.Items.Count; row++)
                    {
                        if (cblColumnOrder.Items[row].Text.Trim().ToLower() == "average")
                        {
                            cblColumnOrder.Items[row].Enabled = false;
                        }
                        if (cblColumnOrder.Items[row].Text.Trim().ToLower() == "cwam")
                        {
                            cblColumnOrder.Items[row].Enabled = false;
                        }
                        if (cblColumnOrder.Items[row].Text.Trim().ToLower() == "grade")
                        {
                            cblColumnOrder.Items[row].Enabled = false;
                        }
                    }
                    // A prefix match on Registration.Sections: for the part "Part II", students
                    // whose Sections value begins with "Part II" are kept.
                    selectWhere += " and Registration.Sections like '" + SqlText(partTypeName) + "%'";
                }
                else if (partTypeName.Trim().ToLower() == "part i")
                {
                    for (int row = 0; row < cblColumnOrder.Items.Count; row++)
                    {
                        if (cblColumnOrder.Items[row].Text.Trim().ToLower() == "cgpa")
                        {
                            cblColumnOrder.Items[row].Enabled = false;
                        }
                    }
                }
            }
            // Outside subject-wise mode the format list always starts from Total and Average.
            ddlRankBySubject.Items.Clear();
            ddlSubReportType.Items.Clear();
            for (int index = 0; index < totalFormats.Length; index++)
            {
                ddlSubReportType.Items.Add(totalFormats[index]);
            }
            // With one semester in semStrength but not in semStrengthsub, only "Total" is kept.
            if (semStrength == 1 && semStrengthsub != 1)
            {
                ddlSubReportType.Items.RemoveAt(1);
            }
            if (CheckBoxDuplicates(ddlRankBySubject) == "1")
            {
                ddlRankBySubject.SelectedIndex = 1;
            }
            if (CheckBoxDuplicates(ddlSubReportType) == "1")
            {
                ddlSubReportType.SelectedIndex = 1;
            }
            // For ddlRankBy, if a later entry repeats the first entry's text, the second entry is
            // selected.
            if (CheckBoxDuplicates(ddlRankBy) == "1")
            {
                ddlRankBy.SelectedIndex = 1;
            }
        }
        // The semester check below applies only to the semester-wise and part-wise reports: when
        // Select Sem is ticked and the list holds no more than one semester, no report is built.
        if (subjectwise)
        {

        }
        else if (chkSem.Checked && (cblSem.Items.Count == 0 || cblSem.Items.Count == 1))
        {
            return;
        }
        // The Excel name joins college, stream and education level with batch, the first ticked
        // degree, the first ticked branch and the report type, each separated by " - ".
        string[] excelNames = textName();
        txtexcelname1.Text = excelNames[0] + " - " + excelNames[1] + " - " + excelNames[2] + " - " + ddlBatch.SelectedItem.Text + " - " + cblDegree.SelectedItem.Text + " - " + cblBranch.SelectedItem.Text + " - " + ddlReportType.SelectedItem.Text;
        FpStudentsRankList.Visible = true;
        // SelectedItem of a CheckBoxList is its first ticked entry, so this looks up the degree
        // name of the first ticked branch and writes it over the Degree box's summary text.
        string querydegree = "select distinct d.Degree_name from Department r, Degree d,Course c where c.Course_Id=d.Course_Id and r.Dept_Code=d.Dept_Code and d.Degree_code='" + SqlText(cblBranch.SelectedItem.Value) + "'";
        DataSet dsdegree = d2.select_method_wo_parameter(querydegree, "Text");
        if (dsdegree.Tables[0].Rows.Count > 0)
        {
            txtDegree.Text = dsdegree.Tables[0].Rows[0]["Degree_name"].ToString();
        }
        // Rows and columns are cleared before bindHeaderall adds one column per shown column, so
        // nothing from an earlier report remains.
        FpStudentsRankList.Sheets[0].RowCount = 0;
        FpStudentsRankList.Sheets[0].ColumnCount = 0;
        bindHeaderall();
        DataSet dsstudent = new DataSet();
        string stream = string.Empty;
        if (subjectwise == true)
        {
            // Collects the ticked subject numbers, each quoted with its quotes doubled; ticking 12
            // and 15 gives "'12','15'".
            string subjectNos = string.Empty;
            foreach (ListItem li in cblSubject.Items)
            {
                if (li.Selected == true)
                {
                    subjectNos += "'" + SqlText(li.Value) + "',";
                }
            }
            if (subjectNos != "")
            {
                subjectNos = subjectNos.TrimEnd(',');
            }
            // When subjects are ticked, rows are limited to those subjects and to the subject
            // types, for this batch and education level, that the subjects belong to.
            if (subjectNos != "" && ddlPartType.Items.Count > 0)
            {
                if (stream.Trim() != "")
                {
                    selectWhere += " and Subject_Type in(select subject_type from subjecttype where subjecttype.subtype_no in(select subtype_no from subject where subject_no in(" + subjectNos + ")) and batch_year='" + SqlText(ddlBatch.SelectedItem.Value) + "' and edu_level='" + SqlText(ddlEduLevel.SelectedItem.Text) + "') and ExamTotal.subject_no in(" + subjectNos + ")";
                    selectWhere += " and Stream in(" + stream + ")";
                }
                else
                {
                    selectWhere += " and Subject_Type in(select subjecttype.subject_type from subjecttype where subjecttype.subtype_no in(select subtype_no from subject where subject_no in(" + subjectNos + ")) and batch_year='" + SqlText(ddlBatch.SelectedItem.Value) + "' and edu_level='" + SqlText(ddlEduLevel.SelectedItem.Text) + "') and ExamTotal.subject_no in(" + subjectNos + ")";
                }
            }
        }
        else
        {
            if (stream.Trim() != "")
            {
                selectWhere += " and Stream in(" + stream + ")";
            }
        }
        // In part-wise mode this returns one summed row per student and part; otherwise it returns
        // one row per student subject mark.
        dsstudent = getDs(selectWhere, partwise);
        // Part-wise rows are copied into partdt once for each comma-separated section name, so a
        // student whose Sections value is "A,B" is ranked under both A and B. All values are
        // copied as strings.
        if (partwise == true && dsstudent.Tables[0].Rows.Count > 0)
        {
            DataTable partdt = new DataTable();
            partdt.Columns.Add("Parttype");
            partdt.Columns.Add("sections");
            partdt.Columns.Add("startdate");
            partdt.Columns.Add("rollno");
            partdt.Columns.Add("collegecode");
            partdt.Columns.Add("Total");
            partdt.Columns.Add("penallymark");
            partdt.Columns.Add("average");
            foreach (DataRow dr in dsstudent.Tables[0].Rows)
            {
                // A row with an empty Sections value is copied once, with that empty section.
                if (!string.IsNullOrEmpty(dr["sections"].ToString()))
                {
                    DataRow dr1;
                    string sections = dr["sections"].ToString();
                    if (sections.Trim().ToLower() != "")
                    {
                        string[] sectionNames = sections.Split(',');
                        for (int index = 0; index < sectionNames.Length; index++)
                        {
                            dr1 = partdt.NewRow();
                            dr1["Parttype"] = dr["Parttype"].ToString();
                            dr1["sections"] = sectionNames[index];
                            dr1["startdate"] = dr["startdate"].ToString();
                            dr1["rollno"] = dr["rollno"].ToString();
                            dr1["collegecode"] = dr["collegecode"].ToString();
                            dr1["Total"] = dr["Total"].ToString();
                            dr1["penallymark"] = dr["penallymark"].ToString();
                            dr1["average"] = dr["average"].ToString();
                            partdt.Rows.Add(dr1);
                        }
                    }
                }
                else
                {
                    DataRow dr1 = partdt.NewRow();
                    dr1["Parttype"] = dr["Parttype"].ToString();
                    dr1["sections"] = dr["sections"].ToString();
                    dr1["startdate"] = dr["startdate"].ToString();
                    dr1["rollno"] = dr["rollno"].ToString();
                    dr1["collegecode"] = dr["collegecode"].ToString();
                    dr1["Total"] = dr["Total"].ToString();
                    dr1["penallymark"] = dr["penallymark"].ToString();
                    dr1["average"] = dr["average"].ToString();
                    partdt.Rows.Add(dr1);
                }
            }
            generateSheetReportpart(partdt, selectWhere, false);
        }
        else if (subjectwise == true)
        {
            generateSheetReportSubjWise(dsstudent, selectWhere);
        }
        else
        {
            generateSheetReportSem(dsstudent, selectWhere, false);
        }
    }
    /// <summary>
    /// Returns the view's rows as a new table, or a table with no columns when the view is empty.
    /// </summary>
    DataTable filter(DataView dv)
    {
        DataTable dts = new DataTable();
        if (dv.Count > 0)
        {
            dts = dv.ToTable();
        }
        return dts;
    }
    /// <summary>
    /// Doubles single quotes so that the value can sit inside a '...' SQL literal, for example it's
    /// becomes it''s; null becomes an empty string.
    /// </summary>
    static string SqlText(string value)
    {
        return value == null ? string.Empty : value.Replace("'", "''");
    }
    /// <summary>
    /// Filled on the first load from the grade master's LabelPrefix ranges; each key is a step of
    /// 10 and each value is that range's maximum minus the step.
    /// </summary>
    Dictionary<int, double> limitpoints = new Dictionary<int, double>();
    Dictionary<int, string> gradevalue = new Dictionary<int, string>();
    /// <summary>
    /// Filled by reportTable with the batch's grade ranges and searched by gradeRange.
    /// </summary>
    DataTable grade = new DataTable();
    DataTable subname = new DataTable();
    string batchyears = string.Empty;
    string limitval = string.Empty;
    /// <summary>
    /// Everything except the two resets below runs only on the first request; postbacks depend on
    /// the lists and ViewState. The empty catch ends the first-load work quietly at the first
    /// exception.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // These two resets run on every request, postbacks included.
        btnext.Visible = false;
        try
        {
            Session["columnheadernamecount"] = "";
            if (!IsPostBack)
            {
                // Order matters: the filters must be bound and fully ticked before the form setup,
                // the semester counts and generateReport read their selections. If a list is
                // empty, SelectedItem is null, and the outer catch skips the rest of the setup.
                bindFilters(0);
                reportTypeForm();
                semStrength = d2.semesterCount(ddlBatch.SelectedItem.Text, cblBranch.SelectedItem.Value, batch, year);
                semStrengthsub = d2.semesterCount(ddlBatch.SelectedItem.Text, cblBranch.SelectedItem.Value, "", "");
                // subjectwise and partwise are still false here, so the first load shows the
                // semester-wise report.
                generateReport();
                visibleFalselb();
                // The stored procedure's parameter set; the semester is added only when ddlSem has
                // entries. The result is kept in the field ds.
                marksFetchParameters.Clear();
                marksFetchParameters.Add("college_code", cblCollege.SelectedItem.Value);
                marksFetchParameters.Add("@testdate", year);
                marksFetchParameters.Add("batch_year", ddlBatch.SelectedItem.Value);
                marksFetchParameters.Add("criteria_no", ddlConcentration.SelectedItem.Value);
                marksFetchParameters.Add("@percent", ConfigurationManager.AppSettings["percentage"]);
                marksFetchParameters.Add("@cert", "2");
                marksFetchParameters.Add("grade_cumulative", ConfigurationManager.AppSettings["grade_cumulative"]);
                marksFetchParameters.Add("Credit_Points", ConfigurationManager.AppSettings["Credit_Points"]);
                // ddlSem is filled by partTypeDisplayValue only for a "part" configuration row, so
                // this parameter can be missing.
                if (ddlSem.Items.Count > 0)
                    marksFetchParameters.Add("@semester", ddlSem.SelectedItem.Text);
                ds = d2.select_method_wo_parameter("Proc_Common_Marksfetch", "sp", marksFetchParameters);
                try
                {
                    // Reads the grade master's LabelPrefix for semester 1 of the current year and
                    // month, a comma list of ranges; it is used only when there is more than one
                    // range.
                    limitval = d2.GetFunctionv("select LabelPrefix from Grade_master where college_code='" + SqlText(cblCollege.SelectedItem.Value) + "' and batch_year in ('" + SqlText(ddlBatch.SelectedItem.Value) + "')and Degree_code ='" + SqlText(cblBranch.SelectedItem.Value) + "' and Semester = 1 and Exam_Year='" + DateTime.Now.Year + "'and exam_month='" + DateTime.Now.Month + "'");
                    string[] gradeRanges = limitval.Split(',');
                    if (gradeRanges.Length > 1)
                    {
                        for (int index = 0; index < gradeRanges.Length; index++)
                        {
                            // Each range is split on '-' and its second and third parts are read
                            // as min and max. For "A-40-60", steps 40, 50 and 60 map to 20, 10 and
                            // 0, since the loop runs while the step is at most max + 9.
                            string[] range = gradeRanges[index].Split('-');
                            int minlimit = Convert.ToInt32(range[1]);
                            int maxlimit = Convert.ToInt32(range[2]);
                            // Dictionary.Add throws on a step already added from an earlier range,
                            // and the empty catch then stops filling.
                            for (int limit = minlimit; limit <= maxlimit + 9; limit = limit + 10)
                            {
                                limitpoints.Add(limit, maxlimit - limit);
                            }
                        }
                    }
                }
                catch
                {
                }
                // Run after generateReport, so these adjust the column and group lists for the
                // part type that is then selected.
                columnHeaderCheckboxBind();
                rowHeaderCheckBoxBind();
                batchyears = d2.GetFunctionv(" select value from Master_Settings where settings='Batch Year Order By'");
                imgNoRec.Visible = false;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Column Order Checkboxes
    /// </summary>
    protected void columnHeaderCheckboxBind()
    {
        // Reads four tables in a fixed order that the switch below indexes: 0 is the student link
        // names, 1 the Exam Code Need setting, 2 the user's Total Mark Formula and 3 the part
        // types from LoadPartType, which also rebuilds cblPartType.
        try
        {
            int columnCount = cblColumnOrder.Items.Count;
            if (columnCount == 0)
                return;
            string selectCommand = string.Empty;
            string value = string.Empty;
            DataSet columnValues = new DataSet();
            selectCommand = " select linkvalue,linkName from New_InsControl where islinkstudent ='1' and linkvalue is not null and linkName is not null";
            columnValues.Tables.Add(dirAcc.selectDataTable(selectCommand));
            selectCommand = "select value from Master_Settings where settings ='Exam Code Need' and value = '1'";
            columnValues.Tables.Add(dirAcc.selectDataTable(selectCommand));
            // The CASE yields 'M+R' with quotes whatever is stored, so when the user has this
            // setting, Total Secured Marks is ticked and Secure Mark is not; with no row the value
            // is "0", which reverses both.
            selectCommand = "select case when isnull(value,'M+R') ='''M+R''' then value else '''M+R''' end as value from Master_Settings where settings ='Total Mark Formula' and usercode = '" + SqlText(usercode) + "'";
            columnValues.Tables.Add(dirAcc.selectDataTable(selectCommand));
            columnValues.Tables.Add(LoadPartType());
            for (int index = 0; index < columnCount; index++)
            {
                string text = cblColumnOrder.Items[index].Text;
                switch (text.Trim().ToLower())
                {
                    // The item's value becomes "1" when the Exam Code Need row exists and "0"
                    // otherwise.
                    case "exam code":
                        value = columnValues.Tables[1].Rows.Count > 0 ? columnValues.Tables[1].Rows[0]["value"].ToString() : "0";
                        cblColumnOrder.Items[index].Value = value.Trim() == "0" ? "0" : "1";
                        break;
                    // The ticks here overwrite whatever the column list held before.
                    case "secure mark":
                        value = columnValues.Tables[2].Rows.Count > 0 ? columnValues.Tables[2].Rows[0]["value"].ToString() : "0";
                        cblColumnOrder.Items[index].Selected = value.Trim() == "0" ? true : false;
                        break;
                    case "total secured marks":
                        value = columnValues.Tables[2].Rows.Count > 0 ? columnValues.Tables[2].Rows[0]["value"].ToString() : "0";
                        cblColumnOrder.Items[index].Selected = value.Trim() == "'M+R'" ? true : false;
                        break;
                    // The StaffName column takes its display text from the matching link row's
                    // linkvalue.
                    case "staffname":
                        if (columnValues.Tables[0].Rows.Count > 0)
                        {
                            DataView dataView = new DataView(columnValues.Tables[0]);
                            dataView.RowFilter = "linkName='staffname'";
                            if (dataView.Count > 0)
                            {
                                cblColumnOrder.Items[index].Text = dataView[0]["linkvalue"].ToString();
                            }
                        }
                        break;
                    // Every other column is checked against the part types: with no part valued
                    // 'I', CGPA is disabled; if no other part exists either, Average, CWAM and
                    // Grade are disabled as well.
                    default:
                        if (columnValues.Tables[3].Rows.Count > 0)
                        {
                            string rowFilter = string.Empty;
                            rowFilter = "Value='I'";
                            DataView dataView = new DataView(columnValues.Tables[3]);
                            dataView.RowFilter = rowFilter;
                            if (dataView.Count == 0)
                            {
                                if (text.Trim().ToLower() == "cgpa")
                                {
                                    cblColumnOrder.Items[index].Enabled = false;
                                }
                                rowFilter = "";
                            }
                            if (rowFilter == "")
                            {
                                rowFilter = "Value<>'I'";
                                dataView.RowFilter = rowFilter;
                                if (dataView.Count == 0)
                                {
                                    if (text.Trim().ToLower() == "average")
                                    {
                                        cblColumnOrder.Items[index].Enabled = false;
                                    }
                                    if (text.Trim().ToLower() == "cwam")
                                    {
                                        cblColumnOrder.Items[index].Enabled = false;
                                    }
                                    if (text.Trim().ToLower() == "grade")
                                    {
                                        cblColumnOrder.Items[index].Enabled = false;
                                    }
                                    rowFilter = "";
                                }
                            }

                        }
                        break;
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// RowHeader CheckBoxes
    /// </summary>
    protected void rowHeaderCheckBoxBind()
    {
        // Removes the group-by choices that do not suit the selected part: CGPA for Part I, and
        // Average and CWAM for the others. Each removal also clears ddlSubReportType.
        if (ddlPartType.Items.Count == 0)
        {
            return;
        }

        // Each loop breaks after its one removal, so no entry is skipped by the shift in indexes.
        string partTypeName = ddlPartType.SelectedItem.Text.Trim().ToLower();
        switch (partTypeName)
        {
            case "part i":
                for (int index = 0; index < cblGroupBy.Items.Count; index++)
                {
                    string text = cblGroupBy.Items[index].Text.Trim().ToLower();
                    if (text == "cgpa")
                    {
                        cblGroupBy.Items.RemoveAt(index);
                        ddlSubReportType.Items.Clear();
                        break;
                    }
                }
                break;
            default:
                for (int index = 0; index < cblGroupBy.Items.Count; index++)
                {
                    string text = cblGroupBy.Items[index].Text.Trim().ToLower();
                    if (text == "average")
                    {
                        cblGroupBy.Items.RemoveAt(index);
                        ddlSubReportType.Items.Clear();
                        break;
                    }
                }
                for (int index = 0; index < cblGroupBy.Items.Count; index++)
                {
                    string text = cblGroupBy.Items[index].Text.Trim().ToLower();
                    if (text == "cwam")
                    {
                        cblGroupBy.Items.RemoveAt(index);
                        ddlSubReportType.Items.Clear();
                        break;
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Rebuilds cblPartType from the distinct Exam_type part types of the college and the ticked
    /// branches, ticks every entry and returns the bound table, or an empty table when there are no
    /// part rows or an exception occurs.
    /// </summary>
    DataTable LoadPartType()
    {
        try
        {
            string selectWhere = "";
            cblPartType.Items.Clear();
            DataSet dsPart = new DataSet();
            if (cblBranch.Items.Count > 0)
            {
                selectWhere = "";
                for (int index = 0; index < cblBranch.Items.Count; index++)
                {
                    if (cblBranch.Items[index].Selected == true)
                    {
                        // Builds the quoted branch list: ticked branches 10 and 12 give " and
                        // Degree_code in ('10','12')".
                        selectWhere = selectWhere == "" ? "'" + SqlText(cblBranch.Items[index].Value) + "'" : selectWhere + ",'" + SqlText(cblBranch.Items[index].Value) + "'";
                    }
                }
                if (!string.IsNullOrEmpty(selectWhere))
                {
                    selectWhere = " and Degree_code in (" + selectWhere + ")";
                }
            }
            // Codes of up to three characters, other than No Group, are given the prefix "Part ",
            // so "II" becomes "Part II"; longer codes are kept as they are. Codes are sorted in
            // descending order.
            string selectCommand = "select distinct Part_Type, case when len(Part_Type)<=3 and Part_Type<>'No Group' then 'Part '+Part_Type else Part_Type end as PartName from Exam_type where college_code='" + SqlText(cblCollege.SelectedValue) + "'" + selectWhere + " order by Part_Type desc";
            dsPart.Tables.Add(dirAcc.selectDataTable(selectCommand));
            selectCommand = "select Configurationname, Configurationvalue from Partconfiguration";
            dsPart.Tables.Add(dirAcc.selectDataTable(selectCommand));
            int partRowCount = dsPart.Tables[0].Rows.Count;
            int configRowCount = dsPart.Tables[1].Rows.Count;
            DataTable returnValue = new DataTable();
            // With no part rows cblPartType stays cleared and a table with no columns is returned.
            if (partRowCount == 0)
            {
                return returnValue;
            }
            hash.Clear();
            hash.Add("Name", "Part I");
            hash.Add("Value", "I");
            hash.Add("Default", "False");
            hash.Add("Selected", "True");
            List<Hashtable> hashList = new List<Hashtable>();
            hashList.Add(hash);
            for (int index = 0; index < partRowCount; index++)
            {
                string name = dsPart.Tables[0].Rows[index]["PartName"].ToString();
                string val = dsPart.Tables[0].Rows[index]["Part_Type"].ToString();
                if (name.Trim().ToLower() == "part i")
                {
                    continue;
                }
                hash = new Hashtable();
                Boolean select = false;
                hash.Add("Name", name.Trim());
                hash.Add("Value", val.Trim());
                // The class field count serves as a found flag: it is reset for each part and set
                // to 1 on a configuration match to break out of both loops.
                count = 0;
                DataView dataView;
                if (configRowCount > 0)
                {
                    if (cblBranch.Items.Count > 0)
                    {
                        for (int colIndex = 0; colIndex < cblBranch.Items.Count; colIndex++)
                        {
                            for (int rowIndex = 0; rowIndex < configRowCount; rowIndex++)
                            {
                                if (cblBranch.Items[colIndex].Selected == true)
                                {
                                    // Configurationname is split on '-' and read by position: part
                                    // 2 is compared with the branch's Degree_code, part 3 is
                                    // either "part" followed by Configurationvalue or just "part",
                                    // and part 4 names a column. A name with too few parts throws,
                                    // and the method then returns an empty table.
                                    string rowFilter = dsPart.Tables[1].Rows[rowIndex]["Configurationname"].ToString();
                                    string value = dsPart.Tables[1].Rows[rowIndex]["Configurationvalue"].ToString();
                                    rowFilter = rowFilter.Split('-')[2];  //degree_code
                                    if (cblBranch.Items[colIndex].Value.Trim() == rowFilter.Trim())
                                    {
                                        dataView = new DataView(dsPart.Tables[0]);
                                        rowFilter = dsPart.Tables[1].Rows[rowIndex]["Configurationname"].ToString();
                                        rowFilter = rowFilter.Split('-')[3];  //part_type
                                        // For the name "Part-Degree-10-partII" with the value
                                        // "II", the exact code 'II' is tried first and then any
                                        // code beginning with II; the first match becomes this
                                        // entry's Text.
                                        if (rowFilter.Trim().ToLower() == "part" + value.Trim().ToLower())
                                        {
                                            dataView.RowFilter = "Part_Type='" + value.Trim() + "'";
                                            if (dataView.Count > 0)
                                            {
                                                val = dataView[0]["Part_Type"].ToString();
                                                count = 1;
                                                break;
                                            }
                                            else
                                            {
                                                // The prefix match serves configuration values that
                                                // are shorter than the stored code.
                                                dataView.RowFilter = "Part_Type Like '" + value.Trim() + "%'";
                                                if (dataView.Count > 0)
                                                {
                                                    val = dataView[0]["Part_Type"].ToString();
                                                    count = 1;
                                                    break;
                                                }
                                            }
                                        }
                                        else if (rowFilter.Trim().ToLower() == "part")
                                        {
                                            rowFilter = dsPart.Tables[1].Rows[rowIndex]["Configurationname"].ToString();
                                            rowFilter = rowFilter.Split('-')[4]; //current_semrester
                                            dataView.RowFilter = rowFilter.Trim() + "=" + value.Trim();
                                            if (dataView.Count>0)
                                            {
                                                val = dataView [0]["Part_Type"].ToString();
                                                count=1;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }

                            if (count == 1)
                            {
                                break;
                            }
                        }
                        if (count == 1)
                        {
                            break;
                        }
                    }
                }
                // Text holds the matched code, or the entry's own code when nothing matched; the
                // Selected key is always "False" here, but every entry is ticked after binding.
                hash.Add("Text", val.Trim());
                hash.Add("Default", "False");
                hash.Add("Selected", select.ToString().Trim());
                hashList.Add(hash);
            }
            // The returned table is bound with Name as the shown text and Value as the value.
            DataTable source = ClsGlobalFind.Instance().GetItemsInfo(hashList);
            cblPartType.DataSource = source;
            cblPartType.DataTextField = "Name";
            cblPartType.DataValueField = "Value";
            // Every part starts ticked, so partTypeDisplayValue lists them all unless a
            // configuration row narrows the list.
            cblPartType.DataBind();
            foreach (ListItem li in cblPartType.Items)
            {
                li.Selected = true;
            }
            return source;
        }
        catch { }

        return new DataTable();
    }

    /// <summary>
    /// Shared found flag for LoadPartType's nested loops.
    /// </summary>
    int count = 0;

    /// <summary>
    /// PartType Drop Down Lists
    /// </summary>
    void partTypeDisplayValue()
    {
        // Refills ddlPartType, and ddlSem for a "part" configuration row, from cblPartType, the
        // ticked branches and Partconfiguration.
        try
        {
            // && binds tighter than ||, so this returns when college, branch and part-type
            // drop-down are all empty, or whenever cblPartType is empty.
            if (cblCollege.Items.Count == 0 && cblBranch.Items.Count == 0 && ddlPartType.Items.Count == 0 || cblPartType.Items.Count == 0)
                return;
            int partCount = cblPartType.Items.Count;
            int cblCount = cblBranch.Items.Count;
            int configCount = 0;
            string rowFilter = "Part_Type=''";
            ddlSem.Items.Clear();
            ddlPartType.Items.Clear();
            DataSet configValues = new DataSet();
            DataView dataView;
            if (cblCount > 0)
            {
                // For ticked branches 10 and 12 this builds "Configurationname='Part-Degree-10' Or
                // Configurationname='Part-Degree-12'"; the text only shows that some branch is
                // ticked, because it is overwritten before use.
                rowFilter = "Part_Type IS NULL";
                for (int index = 0; index < cblCount; index++)
                {
                    if (cblBranch.Items[index].Selected == true)
                    {
                        rowFilter = rowFilter == "Part_Type IS NULL" ? "Part_Type=''" : rowFilter;
                        rowFilter = rowFilter == "Part_Type=''" ? "Configurationname='Part-Degree-" + cblBranch.Items[index].Value : rowFilter + " Or Configurationname='Part-Degree-" + cblBranch.Items[index].Value;
                        rowFilter += "'";
                    }
                }
                // Stays "Part_Type IS NULL" when no branch is ticked, so the configuration is
                // skipped.
                if (rowFilter != "Part_Type=''")
                {
                    // The configuration table is read only when Partconfiguration has rows.
                    Boolean queryStatus = dirAcc.selectScalarInt("select count(*) from partconfiguration") > 0 ? true : false;
                    if (queryStatus == true)
                    {
                        configValues.Tables.Add(dirAcc.selectDataTable("select Configurationname, Configurationvalue from Partconfiguration"));
                        configCount = configValues.Tables[0].Rows.Count;
                        if (configCount > 0)
                        {
                            // Branches are scanned in list order, ticked or not; the first
                            // configuration row that yields a result sets rowFilter to "exit",
                            // which also stops the branch loop.
                            for (int index = 0; index < cblCount; index++)
                            {
                                for (int rowIndex = 0; rowIndex < configCount; rowIndex++)
                                {
                                    rowFilter = configValues.Tables[0].Rows[rowIndex]["Configurationname"].ToString();
                                    string value = configValues.Tables[0].Rows[rowIndex]["Configurationvalue"].ToString();
                                    rowFilter = rowFilter.Split('-')[2];
                                    if (cblBranch.Items[index].Value.Trim() == rowFilter.Trim())
                                    {
                                        rowFilter = configValues.Tables[0].Rows[rowIndex]["Configurationname"].ToString();
                                        rowFilter = rowFilter.Split('-')[3];
                                        // The configuration value is matched against the shown
                                        // part names, first exactly and then as a prefix. The
                                        // match becomes the only ticked part and the only entry in
                                        // ddlPartType.
                                        if (rowFilter.Trim().ToLower() == "part" + value.Trim().ToLower())
                                        {
                                            DataTable partTable = new DataTable();
                                            partTable.Columns.Add("Part_Type");
                                            foreach (ListItem partItem in cblPartType.Items)
                                            {
                                                partTable.Rows.Add(partItem.Text.Trim());
                                            }
                                            dataView = new DataView(partTable);
                                            rowFilter = "";
                                            dataView.RowFilter = "Part_Type='" + value.Trim() + "'";
                                            if (dataView.Count > 0)
                                            {
                                                rowFilter = dataView[0]["Part_Type"].ToString();
                                            }
                                            else
                                            {
                                                dataView.RowFilter = "Part_Type Like '" + value.Trim() + "%' ";
                                                if (dataView.Count > 0)
                                                {
                                                    rowFilter = dataView[0]["Part_Type"].ToString();
                                                }
                                            }
                                            if (rowFilter.Trim() != "")
                                            {
                                                for (int current = 0; current < cblPartType.Items.Count; current++)
                                                {
                                                    if (cblPartType.Items[current].Text.Trim() == rowFilter.Trim())
                                                    {
                                                        ddlPartType.Items.Add(cblPartType.Items[current].Text.Trim());
                                                        cblPartType.Items[current].Selected = true;
                                                    }
                                                    else
                                                    {
                                                        cblPartType.Items[current].Selected = false;
                                                    }
                                                }
                                                rowFilter = "exit";
                                                break;
                                            }
                                        }
                                        else if (rowFilter.Trim().ToLower() == "part")
                                        {
                                            // A "part" row fills ddlSem with 1 up to the
                                            // configured number, for example "6" gives 1 to 6, but
                                            // only when this branch is ticked.
                                            rowFilter = configValues.Tables[0].Rows[rowIndex]["Configurationname"].ToString();
                                            rowFilter = rowFilter.Split('-')[4];
                                            if (cblBranch.Items[index].Selected == true)
                                            {
                                                // Convert.ToInt32 throws on a value that is not a
                                                // number, which the empty catch ends quietly.
                                                for (int current = 1; current <= Convert.ToInt32(value); current++)
                                                {
                                                    ddlSem.Items.Add(current.ToString());
                                                }
                                            }
                                            rowFilter = "exit";
                                            break;
                                        }

                                    }
                                }
                                // A branch with no matching row sets "exit" only after its own
                                // check, so the scan goes on to the next branch.
                                if (rowFilter.Trim() == "exit")
                                {
                                    break;
                                }
                                // The next branch's loop overwrites this value before it is
                                // checked again.
                                rowFilter = "exit";
                            }
                        }
                    }
                }
                // If a part is ticked and the configuration already filled ddlPartType, the method
                // stops there. If no part is ticked, the first part is ticked.
                for (int index = 0; index < partCount; index++)
                {
                    if (cblPartType.Items.Count > 0)
                    {
                        if (cblPartType.Items[index].Selected == true)
                        {
                            if (ddlPartType.Items.Count > 0)
                            {
                                return;
                            }
                            break;
                        }
                        else
                        {
                            if (index == partCount - 1)
                            {
                                cblPartType.Items[0].Selected = true;
                            }
                        }
                    }
                }
                // Every ticked part is then listed; after LoadPartType, which ticks all of them,
                // every part is listed.
                for (int index = 0; index < partCount; index++)
                {
                    if (cblPartType.Items[index].Selected == true)
                    {
                        ddlPartType.Items.Add(cblPartType.Items[index].Text);
                    }
                }
                // Falls back to the first part and shows its name in txtPartType.
                if (ddlPartType.Items.Count == 0)
                {
                    cblPartType.Items[0].Selected = true;
                    ddlPartType.Items.Add(cblPartType.Items[0].Text);
                    txtPartType.Text = cblPartType.Items[0].Text;
                }
                // With a single entry the first part is ticked as well.
                if (ddlPartType.Items.Count == 1)
                {
                    cblPartType.Items[0].Selected = true;
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Adds one sheet column per ticked column entry, in list order, except Enrollment No.
    /// rankAndWrite fills cells by matching header text with report column names, so the texts must
    /// match. The local count only marks the first added column.
    /// </summary>
    public void bindHeaderall()
    {
        int count = 1;

        for (int i = 0; i < cblColumnOrder.Items.Count; i++)
        {
            // Once a part type exists, disabled entries after the first are skipped, except Rank.
            if (i >= 1 && ddlPartType.Items.Count > 0)
            {
                if (cblColumnOrder.Items[i].Enabled == false && cblColumnOrder.Items[i].Text != "Rank")
                {
                    continue;
                }
            }
            // Column widths: in part-wise mode the first column and every other column are 70 and
            // Student Name is 150; in the other modes every column is 100.
            if (cblColumnOrder.Items[i].Selected && cblColumnOrder.Items[i].Text.Trim().ToLower() != "enrollment no")
            {
                FpStudentsRankList.Sheets[0].ColumnCount++;
                FpStudentsRankList.Sheets[0].ColumnHeader.Cells[0, FpStudentsRankList.Sheets[0].ColumnCount - 1].Text = cblColumnOrder.Items[i].Text;
                // partwise is set only by btnGo_Click, so widths chosen during the first load are
                // always 100.
                if (partwise == true)
                {
                    if (count == 1)
                    {
                        count = count + 1;
                        FpStudentsRankList.Sheets[0].Columns[FpStudentsRankList.Sheets[0].ColumnCount - 1].Width = 70;
                    }
                    else if (cblColumnOrder.Items[i].Text.Trim().ToLower() != "student name")
                    {
                        FpStudentsRankList.Sheets[0].Columns[FpStudentsRankList.Sheets[0].ColumnCount - 1].Width = 70;
                    }
                    else
                    {
                        FpStudentsRankList.Sheets[0].Columns[FpStudentsRankList.Sheets[0].ColumnCount - 1].Width = 150;
                    }

                }
                else
                {
                    FpStudentsRankList.Sheets[0].Columns[FpStudentsRankList.Sheets[0].ColumnCount - 1].Width = 100;
                }
                // MergePolicy.Always merges equal neighbouring cells in each column, for example
                // repeated college names.
                FpStudentsRankList.Sheets[0].SetColumnMerge(FpStudentsRankList.Sheets[0].ColumnCount - 1, FarPoint.Web.Spread.Model.MergePolicy.Always);
            }
        }
        // The row header column is set to 50 after all data columns have been added.
        FpStudentsRankList.Sheets[0].ColumnHeader.Columns[0].Width = 50;
    }

    /// <summary>
    /// CheckBox Duplicates
    /// </summary>
    public string CheckBoxDuplicates(Object obj)
    {
        // Behaviour depends on the exact control type; a subclass matches neither branch and gets
        // "" back.
        int itemCount = 0;
        string firstText = "";
        string selectedText = "";
        // For a CheckBoxList, the first ticked entry's untrimmed text is returned; entries whose
        // text equals that untrimmed text but not its trimmed form are unticked, which can only
        // happen when the first ticked text has surrounding spaces.
        if (obj.GetType() == typeof(CheckBoxList))
        {
            CheckBoxList cbl = (CheckBoxList)obj;
            foreach (ListItem li in cbl.Items)
            {
                if (li.Selected == true)
                {
                    itemCount = itemCount + 1;
                    selectedText = li.Text.Trim();
                    if (itemCount == 1)
                    {
                        firstText = li.Text;
                        foreach (ListItem li2 in cbl.Items)
                        {
                            if (selectedText == li2.Text)
                            {
                            }
                            else if (li2.Text == firstText)
                            {
                                cbl.Items[cbl.Items.IndexOf(li2)].Selected = false;
                            }
                        }
                    }
                }
            }
        }
        else if (obj.GetType() == typeof(DropDownList))
        {
            // For a DropDownList, "1" is returned as soon as a later entry repeats the first
            // entry's text (for example "Total", "Total"); otherwise the first text is returned,
            // or "" when the list is empty.
            DropDownList ddl = (DropDownList)obj;
            foreach (ListItem li in ddl.Items)
            {
                itemCount = itemCount + 1;
                if (itemCount == 1)
                {
                    firstText = li.Text;
                }
                else
                {
                    if (firstText == li.Text)
                    {
                        return "1";
                    }
                }
            }
        }
        return firstText;
    }

    DAccess2 d2 = new DAccess2();
    DAccess2 dirAcc = new DAccess2();
    Hashtable hash = new Hashtable();
    /// <summary>
    /// Holds the result of the first load's marks call.
    /// </summary>
    DataSet ds = new DataSet();
    /// <summary>
    /// Both stay empty and are passed to the first semester count.
    /// </summary>
    string batch = string.Empty;
    string year = string.Empty;
    /// <summary>
    /// The format index saved at Go, before generateReport refills the list.
    /// </summary>
    int subjectFormat = 0;
    /// <summary>
    /// True only when the chosen format's text is "Average"; subject-wise ranking then uses Average
    /// instead of Total Secured Marks.
    /// </summary>
    bool subjectAverage = false;
    /// <summary>
    /// Indexed by the group-by entries' values, so those values must lie between 0 and 7; for
    /// example the value "4" groups by Department Name.
    /// </summary>
    string[] partitionColumns = new string[] { "College Name", "Stream", "Edulevel", "Batch Year", "Department Name", "Course Name", "Subject Name", "Subject Code" };
    /// <summary>
    /// Pairs of report column and mark column: an even index names the report column and the next
    /// entry names the column it is copied from, for example Register No from Reg_No. Every report
    /// column named here must exist in reportTable.
    /// </summary>
    string[] studentColumns = new string[] { "College Name", "collname", "Batch Year", "Batch_Year", "Stream", "Stream", "Edulevel", "Edu_Level", "Course Name", "Course_Name", "Department Name", "Dept_Name", "Degree Name", "Degree_name", "Semester", "semester", "Register No", "Reg_No", "Roll No", "Roll_No", "Admission No", "Roll_Admit", "Student Name", "Stud_Name", "Subject Name", "subject_name", "Subject Code", "subject_code" };

    /// <summary>
    /// Convert.ToString of a missing session entry gives "".
    /// </summary>
    string usercode
    {
        get { return Convert.ToString(Session["usercode"]); }
    }

    /// <summary>
    /// Kept in ViewState so that printing on a later postback uses the heading of the last report.
    /// </summary>
    string reportHeading
    {
        get { return Convert.ToString(ViewState["reportHeading"]); }
        set { ViewState["reportHeading"] = value; }
    }

    /// <summary>
    /// Report heading: college, batch, degree, branch, report type and part type
    /// </summary>
    void bindReportHeading()
    {
        reportHeading = txtCollege.Text + " - " + ddlBatch.SelectedValue + " - " + txtDegree.Text + " - " + txtBranch.Text + " - " + ddlReportType.SelectedItem.Text + " - " + ddlPartType.SelectedValue;
    }

    /// <summary>
    /// The first three parts of the Excel file name.
    /// </summary>
    string[] textName()
    {
        return new string[] { txtCollege.Text, txtStream.Text, ddlEduLevel.SelectedValue };
    }

    /// <summary>
    /// Hides every output and message before a new run.
    /// </summary>
    void visibleFalselb()
    {
        divMainContents.Visible = false;
        divPopAlert.Visible = false;
        lbl_norec1.Visible = false;
        lblErrSearch.Visible = false;
        Printcontrol1.Visible = false;
    }

    /// <summary>
    /// The message stays visible until btnPopAlertClose_Click hides it.
    /// </summary>
    void alertMessage(string message)
    {
        lblAlertMsg.Text = message;
        divPopAlert.Visible = true;
    }

    /// <summary>
    /// Leaves the current selection unchanged when the text is not listed.
    /// </summary>
    static void selectText(DropDownList ddl, string text)
    {
        ListItem item = ddl.Items.FindByText(text);
        if (item != null)
        {
            ddl.SelectedIndex = ddl.Items.IndexOf(item);
        }
    }

    /// <summary>
    /// The ticked values of a list, quoted for an in(...)
    /// </summary>
    static string selectedValues(CheckBoxList cbl)
    {
        // Ticked values 1 and 3 give "'1','3'".
        string values = string.Empty;
        foreach (ListItem li in cbl.Items)
        {
            if (li.Selected == true)
            {
                values += "'" + SqlText(li.Value) + "',";
            }
        }
        // With nothing ticked the result is "''", so "in('')" stays valid SQL and matches only
        // empty values.
        return values == "" ? "''" : values.TrimEnd(',');
    }

    /// <summary>
    /// Fills a list from a query, using the first column as value and the last as text.
    /// </summary>
    void bindList(ListControl list, string selectCommand)
    {
        DataSet dsList = d2.select_method_wo_parameter(selectCommand, "Text");
        list.Items.Clear();
        list.DataSource = dsList;
        // A one-column query such as Stream uses the same column for both; the subject query shows
        // subject_name and keeps subject_no as the value.
        list.DataValueField = dsList.Tables[0].Columns[0].ColumnName;
        list.DataTextField = dsList.Tables[0].Columns[dsList.Tables[0].Columns.Count - 1].ColumnName;
        list.DataBind();
    }

    /// <summary>
    /// Every freshly bound list starts fully ticked, which the later levels and queries depend on.
    /// </summary>
    void bindCheckList(CheckBox chk, CheckBoxList cbl, TextBox txt, string label, string selectCommand)
    {
        bindList(cbl, selectCommand);
        chk.Checked = true;
        checkAll(chk, cbl, txt, label);
    }

    /// <summary>
    /// Fills the filter lists from the given one on, in the page's order: college, stream, edu level, batch, degree, branch, semester, part type, subject
    /// </summary>
    void bindFilters(int from)
    {
        // Each level's query reads the selections of the lists before it, so all later lists are
        // rebuilt too; the subject list is rebuilt whatever from holds. An exception stops the
        // binding of the remaining lists quietly.
        try
        {
            if (from <= 0)
                bindCheckList(chkCollege, cblCollege, txtCollege, "College", "select college_code, collname from collinfo order by college_code");
            if (from <= 1)
                bindCheckList(chkStream, cblStream, txtStream, "Stream", "select distinct Stream from Course where college_code in(" + selectedValues(cblCollege) + ") order by Stream");
            if (from <= 2)
                bindList(ddlEduLevel, "select distinct Edu_Level from Course where college_code in(" + selectedValues(cblCollege) + ") and Stream in(" + selectedValues(cblStream) + ") order by Edu_Level");
            if (from <= 3)
            {
                string selectCommand = "select distinct Batch_Year from Registration where college_code in(" + selectedValues(cblCollege) + ") order by Batch_Year desc";
                bindList(ddlBatch, selectCommand);
                bindCheckList(chkBatch, cblBatch, txtBatch, "Batch", selectCommand);
            }
            if (from <= 4)
                bindCheckList(chkDegree, cblDegree, txtDegree, "Degree", "select distinct Course_Id, Course_Name from Course where college_code in(" + selectedValues(cblCollege) + ") and Stream in(" + selectedValues(cblStream) + ") and Edu_Level='" + SqlText(ddlEduLevel.SelectedValue) + "' order by Course_Name");
            if (from <= 5)
                bindCheckList(chkBranch, cblBranch, txtBranch, "Branch", "select Degree_code, Dept_Name from Degree, Department where Degree.Dept_Code=Department.Dept_Code and Course_Id in(" + selectedValues(cblDegree) + ") and college_code in(" + selectedValues(cblCollege) + ") order by Degree_code");
            if (from <= 6)
                bindCheckList(chkSem, cblSem, txtSem, "Sem", "select distinct semester from subjecttype where degree_code in(" + selectedValues(cblBranch) + ") and batch_year='" + SqlText(ddlBatch.SelectedValue) + "' order by semester");
            if (from <= 7)
            {
                string partChosen = ddlPartType.SelectedValue;
                LoadPartType();
                partTypeDisplayValue();
                selectText(ddlPartType, partChosen);
            }
            // The shown part name is mapped back to its code; with no part type the code is "",
            // which gives Parttype=''.
            string partType = ddlPartType.Items.Count > 0 ? cblPartType.Items.FindByText(ddlPartType.SelectedItem.Text).Value : "";
            bindCheckList(chkSubject, cblSubject, txtSubject, "Subject", "select distinct subject_no, subject_code, subject_name from subject, subjecttype where subject.subtype_no=subjecttype.subtype_no and degree_code in(" + selectedValues(cblBranch) + ") and batch_year='" + SqlText(ddlBatch.SelectedValue) + "' and semester in(" + selectedValues(cblSem) + ") and Parttype='" + SqlText(partType) + "' order by subject_code");
        }
        catch
        {
        }
    }

    /// <summary>
    /// "Select All" ticks or unticks every entry of its list
    /// </summary>
    void checkAll(CheckBox chk, CheckBoxList cbl, TextBox txt, string label)
    {
        foreach (ListItem li in cbl.Items)
        {
            li.Selected = chk.Checked;
        }
        listChanged(chk, cbl, txt, label);
    }

    /// <summary>
    /// The list's box shows the one chosen entry, or the label and the count, or --Select--; Select All is ticked when all are
    /// </summary>
    void listChanged(CheckBox chk, CheckBoxList cbl, TextBox txt, string label)
    {
        // With 3 of 5 entries ticked and the label "Sem", the box shows "Sem(3)"; one ticked entry
        // shows its text; none shows "--Select--".
        int selected = 0;
        foreach (ListItem li in cbl.Items)
        {
            if (li.Selected == true)
            {
                selected++;
            }
        }
        // Select All is ticked only when the list is not empty and every entry is ticked.
        chk.Checked = selected > 0 && selected == cbl.Items.Count;
        txt.Text = selected == 0 ? "--Select--" : selected == 1 ? cbl.SelectedItem.Text : label + "(" + selected + ")";
    }

    /// <summary>
    /// Subject Wise shows the subjects, its Rank By and Format; the others Rank By; the partition shows its group list
    /// </summary>
    void reportTypeForm()
    {
        // The value "2" is subject-wise, the same test btnGo_Click uses.
        bool subjectReport = ddlReportType.SelectedValue == "2";
        lblSubject.Visible = subjectReport;
        txtSubject.Visible = subjectReport;
        pnlSubject.Visible = subjectReport;
        ddlRankBy.Visible = !subjectReport;
        ddlRankBySubject.Visible = subjectReport;
        lblSubReportType.Visible = subjectReport;
        ddlSubReportType.Visible = subjectReport;
        divGroupBy.Visible = chkDepartmentWise.Checked;
        divAll.Visible = !subjectReport;
        divSubjectWise.Visible = subjectReport;
    }

    /// <summary>
    /// Each filter handler updates its own list's summary and then rebuilds the lists after it; for
    /// example a college change rebuilds from the stream level on.
    /// </summary>
    protected void chkCollege_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkCollege, cblCollege, txtCollege, "College");
        bindFilters(1);
    }

    protected void cblCollege_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkCollege, cblCollege, txtCollege, "College");
        bindFilters(1);
    }

    protected void chkStream_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkStream, cblStream, txtStream, "Stream");
        bindFilters(2);
    }

    protected void cblStream_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkStream, cblStream, txtStream, "Stream");
        bindFilters(2);
    }

    protected void ddlEduLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindFilters(3);
    }

    protected void ddlBatch_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindFilters(4);
    }

    protected void chkBatch_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkBatch, cblBatch, txtBatch, "Batch");
        bindFilters(4);
    }

    protected void cblBatch_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkBatch, cblBatch, txtBatch, "Batch");
        bindFilters(4);
    }

    protected void chkDegree_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkDegree, cblDegree, txtDegree, "Degree");
        bindFilters(5);
    }

    protected void cblDegree_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkDegree, cblDegree, txtDegree, "Degree");
        bindFilters(5);
    }

    protected void chkBranch_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkBranch, cblBranch, txtBranch, "Branch");
        bindFilters(6);
    }

    protected void cblBranch_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkBranch, cblBranch, txtBranch, "Branch");
        bindFilters(6);
    }

    protected void chkSem_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkSem, cblSem, txtSem, "Sem");
        bindFilters(7);
    }

    protected void cblSem_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkSem, cblSem, txtSem, "Sem");
        bindFilters(7);
    }

    protected void ddlSem_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindFilters(8);
    }

    /// <summary>
    /// Level 7 reruns LoadPartType and partTypeDisplayValue, keeping the chosen part by text, and
    /// then rebuilds the subjects for it.
    /// </summary>
    protected void ddlPartType_SelectedIndexChanged(object sender, EventArgs e)
    {
        bindFilters(7);
    }

    /// <summary>
    /// Subject and group-by lists affect no other list, so only their summary text is updated.
    /// </summary>
    protected void chkSubject_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkSubject, cblSubject, txtSubject, "Subject");
    }

    protected void cblSubject_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkSubject, cblSubject, txtSubject, "Subject");
    }

    protected void ddlReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        reportTypeForm();
    }

    protected void chkDepartmentWise_CheckedChanged(object sender, EventArgs e)
    {
        reportTypeForm();
    }

    protected void chkGroupBy_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkGroupBy, cblGroupBy, txtGroupBy, "Group By");
    }

    protected void cblGroupBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkGroupBy, cblGroupBy, txtGroupBy, "Group By");
    }

    protected void chkSubGroupBy_CheckedChanged(object sender, EventArgs e)
    {
        checkAll(chkSubGroupBy, cblSubGroupBy, txtSubGroupBy, "Group By");
    }

    protected void cblSubGroupBy_SelectedIndexChanged(object sender, EventArgs e)
    {
        listChanged(chkSubGroupBy, cblSubGroupBy, txtSubGroupBy, "Group By");
    }

    /// <summary>
    /// Sets the mode flags, checks that subjects are chosen, builds the report and restores the
    /// format choice; any exception is shown in the popup.
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        try
        {
            visibleFalselb();
            // The flags must be set before generateReport because they start false on every
            // request.
            subjectwise = ddlReportType.SelectedValue == "2";
            partwise = ddlReportType.SelectedValue == "3";
            // Saved before generateReport clears and refills ddlSubReportType.
            subjectFormat = ddlSubReportType.SelectedIndex;
            // The index test short-circuits so that SelectedItem is not read when nothing is
            // selected.
            subjectAverage = subjectFormat >= 0 && ddlSubReportType.SelectedItem.Text == "Average";
            // SelectedIndex of a CheckBoxList is -1 when no subject is ticked.
            if (subjectwise == true && cblSubject.SelectedIndex < 0)
            {
                alertMessage("Please Select Subject");
                return;
            }
            generateReport();
            // Restores the saved format within the new list's range: a saved 1 with only one entry
            // left becomes 0.
            ddlSubReportType.SelectedIndex = Math.Min(subjectFormat, ddlSubReportType.Items.Count - 1);
        }
        catch (Exception ex)
        {
            alertMessage(ex.Message);
        }
    }

    protected void btnPopAlertClose_Click(object sender, EventArgs e)
    {
        divPopAlert.Visible = false;
    }

    /// <summary>
    /// The chosen students' subject marks; for the part-wise report, one row a student and part with its total and average
    /// </summary>
    DataSet getDs(string selectWhere, bool partwise)
    {
        // Joins each mark to its student, subject, subject type, degree, course, department and
        // college, limited to the ticked colleges, branches and semesters and the chosen batch,
        // then appends generateReport's fragment.
        string from = " from Registration, ExamTotal, subject, subjecttype, Degree, Course, Department, collinfo where ExamTotal.roll_no=Registration.Roll_No and subject.subject_no=ExamTotal.subject_no and subjecttype.subtype_no=subject.subtype_no and Degree.Degree_code=Registration.degree_code and Course.Course_Id=Degree.Course_Id and Department.Dept_Code=Degree.Dept_Code and collinfo.college_code=Registration.college_code and Registration.college_code in(" + selectedValues(cblCollege) + ") and Registration.degree_code in(" + selectedValues(cblBranch) + ") and Registration.Batch_Year='" + SqlText(ddlBatch.SelectedValue) + "' and subjecttype.semester in(" + selectedValues(cblSem) + ")" + selectWhere;
        if (partwise == true)
        {
            // Part-wise rows are grouped per part, section, start date, student, college and
            // penalty: marks 60, 70 and 85 give Total 215 and average 71.67.
            return d2.select_method_wo_parameter("select Parttype, Registration.Sections, Registration.startdate, Registration.Roll_No as rollno, Registration.college_code as collegecode, sum(ExamTotal.total) as Total, isnull(Registration.penallymark, 0) as penallymark, round(avg(ExamTotal.total), 2) as average" + from + " group by Parttype, Registration.Sections, Registration.startdate, Registration.Roll_No, Registration.college_code, Registration.penallymark", "Text");
        }
        // One row per subject mark, ordered by roll number and subject code.
        return d2.select_method_wo_parameter("select collinfo.collname, Course.Stream, Course.Edu_Level, Registration.Batch_Year, Course.Course_Name, Department.Dept_Name, Degree.Degree_name, Registration.degree_code, subjecttype.semester, Registration.Reg_No, Registration.Roll_No, Registration.Roll_Admit, Registration.Stud_Name, subject.subject_no, subject.subject_name, subject.subject_code, subject.credit_points, ExamTotal.total" + from + " order by Registration.Roll_No, subject.subject_code", "Text");
    }

    DataTable reportTable()
    {
        // The batch's grade ranges are reloaded on each report for gradeRange.
        grade = d2.select_method_wo_parameter("select Degree_code, Mark_Grade, Frange, Credit_Points from Grade_master where batch_year='" + SqlText(ddlBatch.SelectedValue) + "' and Mark_Grade is not null", "Text").Tables[0];
        DataTable report = new DataTable();
        foreach (ListItem column in cblColumnOrder.Items)
        {
            report.Columns.Add(column.Text);
        }
        report.Columns.Add("Subject Name");
        report.Columns.Add("Subject Code");
        report.Columns.Add("Heading");
        report.Columns.Add("GroupBy");
        // RankValue is typed double so the DataView sort in rankAndWrite compares numbers, not
        // text.
        report.Columns.Add("RankValue", typeof(double));
        return report;
    }

    DataRow reportRow(DataTable report, DataRow student)
    {
        // Copies the fields named in studentColumns; other report columns stay empty until
        // marksSummary and rankRow fill them.
        DataRow row = report.NewRow();
        for (int index = 0; index < studentColumns.Length; index += 2)
        {
            row[studentColumns[index]] = student[studentColumns[index + 1]];
        }
        return row;
    }

    /// <summary>
    /// Total Secured Marks, Average, CWAM, CGPA and Grade of a student's subject marks; grade points and grades from Grade_master's ranges
    /// </summary>
    void marksSummary(DataRow row, DataRow[] marks)
    {
        // For marks 80 with credit 4 and 60 with credit 2: total is 140, average 70 and CWAM (320
        // + 120) / 6 = 73.33. CGPA is each mark's credit-weighted grade point divided by the 6
        // credits.
        double total = 0, credits = 0, creditMarks = 0, creditPoints = 0;
        foreach (DataRow mark in marks)
        {
            double value = Convert.ToDouble(mark["total"]);
            double credit = Convert.ToDouble(mark["credit_points"]);
            DataRow[] range = gradeRange(mark["degree_code"].ToString(), value);
            total += value;
            credits += credit;
            creditMarks += credit * value;
            creditPoints += credit * (range.Length > 0 ? Convert.ToDouble(range[0]["Credit_Points"]) : 0);
        }
        // marks must hold at least one row: an empty array makes the average NaN and marks[0]
        // throws.
        double average = Math.Round(total / marks.Length, 2);
        DataRow[] gradeOfAverage = gradeRange(marks[0]["degree_code"].ToString(), average);
        row["Total Secured Marks"] = total;
        row["Average"] = average;
        // With zero credits, CWAM and CGPA are written as 0 instead of dividing by zero.
        row["CWAM"] = credits > 0 ? Math.Round(creditMarks / credits, 2) : 0;
        row["CGPA"] = credits > 0 ? Math.Round(creditPoints / credits, 2) : 0;
        // The grade is taken from the average's range, not from each mark's.
        row["Grade"] = gradeOfAverage.Length > 0 ? gradeOfAverage[0]["Mark_Grade"].ToString() : "";
    }

    DataRow[] gradeRange(string degreeCode, double mark)
    {
        // Picks the degree's range with the highest Frange not above the mark: with ranges at 50,
        // 60 and 75, a mark of 70 falls in the 60 row. A mark below every range gives no row.
        return grade.Select("Degree_code='" + SqlText(degreeCode) + "' and Frange<=" + mark.ToString(System.Globalization.CultureInfo.InvariantCulture), "Frange desc");
    }

    /// <summary>
    /// Adds the row to the report in its group: the Rank Group By partition, the given group and heading
    /// </summary>
    void rankRow(DataTable report, DataRow row, string group, string heading)
    {
        // Group-by columns add to the partition only when Department Wise is ticked, joined with "
        // - ", for example "Science - CSE".
        string partition = string.Empty;
        CheckBoxList groupBy = subjectwise == true ? cblSubGroupBy : cblGroupBy;
        foreach (ListItem li in groupBy.Items)
        {
            if (chkDepartmentWise.Checked == true && li.Selected == true)
            {
                partition += (partition == "" ? "" : " - ") + row[partitionColumns[Convert.ToInt32(li.Value)]];
            }
        }
        // "Over All Total" ranks on Total Secured Marks; any other Rank By text must itself be a
        // report column name, such as "CGPA".
        string rankBy = ddlRankBy.SelectedItem.Text == "Over All Total" ? "Total Secured Marks" : ddlRankBy.SelectedItem.Text;
        if (subjectwise == true)
        {
            rankBy = subjectAverage == true ? "Average" : "Total Secured Marks";
        }
        // With partition "Science - CSE" and heading "CS101 - Algebra" this gives "Science - CSE -
        // CS101 - Algebra"; the joiner is added only when both parts are present.
        row["Heading"] = partition + (partition != "" && heading != "" ? " - " : "") + heading;
        // The "|" keeps the partition and group apart, so the key stays distinct even when one
        // part is empty.
        row["GroupBy"] = partition + "|" + group;
        row["RankValue"] = Convert.ToDouble(row[rankBy]);
        report.Rows.Add(row);
    }

    /// <summary>
    /// Writes the rank list: highest RankValue first in each group, equal values share a rank, ranks restart in each group
    /// under its heading, and only ranks 1..Top Rank stay
    /// </summary>
    void rankAndWrite(DataTable report)
    {
        // Headings and data rows are appended after the rows already on the sheet, which
        // generateReport cleared.
        FarPoint.Web.Spread.SheetView sheet = FpStudentsRankList.Sheets[0];
        int top = 0;
        // A txtTop value that is not a number leaves top at 0, which keeps every rank.
        int.TryParse(txtTop.Text.Trim(), out top);
        DataView view = new DataView(report);
        // Sorting by group, then highest value, then roll number keeps each group together and
        // breaks ties by roll number.
        view.Sort = "GroupBy, RankValue desc, [Roll No]";
        string group = null;
        int rank = 0, position = 0, serial = 0;
        double last = 0;
        foreach (DataRowView row in view)
        {
            // A new group restarts positions and, when it has a heading, adds a heading row
            // spanning all columns; the heading is written before any of the group's rows are
            // checked against top.
            if (row["GroupBy"].ToString() != group)
            {
                group = row["GroupBy"].ToString();
                position = 0;
                if (row["Heading"].ToString() != "")
                {
                    sheet.RowCount++;
                    sheet.Cells[sheet.RowCount - 1, 0].Text = row["Heading"].ToString();
                    sheet.AddSpanCell(sheet.RowCount - 1, 0, 1, sheet.ColumnCount);
                }
            }
            position++;
            // Equal values share a rank and the next value skips ahead: 90, 85, 85, 80 give ranks
            // 1, 2, 2, 4.
            if (position == 1 || Convert.ToDouble(row["RankValue"]) != last)
            {
                rank = position;
            }
            last = Convert.ToDouble(row["RankValue"]);
            // Skipped rows still advance position, so with top 2 the rows 90, 85 and 85 stay and
            // 80 is dropped.
            if (top > 0 && rank > top)
            {
                continue;
            }
            serial++;
            sheet.RowCount++;
            for (int column = 0; column < sheet.ColumnCount; column++)
            {
                string header = sheet.ColumnHeader.Cells[0, column].Text;
                // SNo columns get the running serial, which does not restart per group; Rank
                // columns get the rank; any other header is copied from the report column with
                // that name, or left blank.
                sheet.Cells[sheet.RowCount - 1, column].Text = header == "SNo" ? serial.ToString() : header == "Rank" ? rank.ToString() : report.Columns.Contains(header) ? row[header].ToString() : "";
            }
        }
        // Nothing written means every row was dropped or none existed.
        if (serial == 0)
        {
            alertMessage("No Records Found");
            return;
        }
        divMainContents.Visible = true;
    }

    /// <summary>
    /// Semester Wise: each student's marks of each ticked semester, each semester ranked on its own
    /// </summary>
    void generateSheetReportSem(DataSet dsstudent, string selectWhere, bool print)
    {
        // Builds one row per student and semester, ranked within each semester.
        DataTable report = reportTable();
        DataTable marks = dsstudent.Tables[0];
        // Each distinct roll number and semester pair becomes one report row summarising that
        // semester's marks.
        foreach (DataRow student in new DataView(marks).ToTable(true, "roll_no", "semester").Rows)
        {
            DataRow[] subjects = marks.Select("roll_no='" + SqlText(student["roll_no"].ToString()) + "' and semester=" + student["semester"]);
            DataRow row = reportRow(report, subjects[0]);
            marksSummary(row, subjects);
            // Padding the semester to width 2 keeps the group order numeric: " 2" sorts before
            // "10".
            rankRow(report, row, student["semester"].ToString().PadLeft(2), "");
        }
        rankAndWrite(report);
    }

    /// <summary>
    /// Subject Wise: each ticked subject ranked on its own (individual total), or one row a student over the ticked subjects (cumulative)
    /// </summary>
    void generateSheetReportSubjWise(DataSet dsstudent, string selectWhere)
    {
        // Ranks each subject on its own, or each student over all ticked subjects.
        DataTable report = reportTable();
        DataTable marks = dsstudent.Tables[0];
        // Format index 0 turns each mark into its own row, grouped and headed by subject code and
        // name.
        if (subjectFormat == 0)
        {
            foreach (DataRow mark in marks.Rows)
            {
                DataRow row = reportRow(report, mark);
                marksSummary(row, new DataRow[] { mark });
                rankRow(report, row, mark["subject_code"].ToString(), mark["subject_code"] + " - " + mark["subject_name"]);
            }
        }
        else
        {
            // Any other format gives one row per student, summarising all the student's ticked
            // subjects in a single group.
            foreach (DataRow student in new DataView(marks).ToTable(true, "roll_no").Rows)
            {
                DataRow[] subjects = marks.Select("roll_no='" + SqlText(student["roll_no"].ToString()) + "'");
                DataRow row = reportRow(report, subjects[0]);
                marksSummary(row, subjects);
                rankRow(report, row, "", "");
            }
        }
        rankAndWrite(report);
    }

    /// <summary>
    /// Consolidate Report: each student's part total less penallymark, with the average, one rank list a section
    /// </summary>
    void generateSheetReportpart(DataTable partdt, string selectWhere, bool print)
    {
        // Ranks each student's part total within each section.
        DataTable report = reportTable();
        // The per-mark rows are fetched again with the same fragment, to fill student details and
        // the mark summary for each part row.
        DataTable marks = getDs(selectWhere, false).Tables[0];
        foreach (DataRow part in partdt.Rows)
        {
            DataRow[] subjects = marks.Select("roll_no='" + SqlText(part["rollno"].ToString()) + "'");
            DataRow row = reportRow(report, subjects[0]);
            marksSummary(row, subjects);
            // Semester is blanked because a part total covers several semesters.
            row["Semester"] = "";
            // The part total less the penalty replaces the summed marks: 215 - 5 gives 210. The
            // average comes from the part query.
            row["Total Secured Marks"] = Convert.ToDouble(part["Total"]) - Convert.ToDouble(part["penallymark"]);
            row["Average"] = part["average"];
            rankRow(report, row, part["sections"].ToString(), part["sections"].ToString());
        }
        rankAndWrite(report);
    }

    protected void chkColumnOrderAll_CheckedChanged(object sender, EventArgs e)
    {
        // Only enabled columns follow Select All, so columns disabled for the part type stay as
        // they are.
        foreach (ListItem column in cblColumnOrder.Items)
        {
            if (column.Enabled == true)
            {
                column.Selected = chkColumnOrderAll.Checked;
            }
        }
        cblColumnOrder_SelectedIndexChanged(sender, e);
    }

    /// <summary>
    /// The order text lists the ticked columns in the order they were ticked
    /// </summary>
    protected void cblColumnOrder_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The tick order is kept in ViewState as a comma list; newly ticked columns are added at
        // the end and unticked ones are removed, so ticking Name and then Rank gives "Name, Rank".
        // The sheet itself follows the list order in bindHeaderall.
        List<string> order = new List<string>(Convert.ToString(ViewState["columnOrder"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        bool all = true;
        foreach (ListItem column in cblColumnOrder.Items)
        {
            // A column already in the order list keeps its place.
            if (column.Selected == true && !order.Contains(column.Text))
            {
                order.Add(column.Text);
            }
            else if (column.Selected == false)
            {
                order.Remove(column.Text);
                // Any unticked column, disabled ones included, leaves Select All unticked.
                all = false;
            }
        }
        ViewState["columnOrder"] = string.Join(",", order.ToArray());
        txtOrder.Text = string.Join(", ", order.ToArray());
        txtOrder.Visible = order.Count > 0;
        lbtnRemoveAll.Visible = order.Count > 0;
        chkColumnOrderAll.Checked = all;
    }

    protected void lbtnRemoveAll_Click(object sender, EventArgs e)
    {
        chkColumnOrderAll.Checked = false;
        chkColumnOrderAll_CheckedChanged(sender, e);
    }

    /// <summary>
    /// Streams the sheet to the browser as an .xls attachment named after the report name box; an
    /// empty name only shows a message.
    /// </summary>
    protected void btnExcel1_Click(object sender, EventArgs e)
    {
        string reportName = txtexcelname1.Text.Trim();
        if (reportName == "")
        {
            lbl_norec1.Text = "Please Enter Your Report Name";
            lbl_norec1.Visible = true;
            return;
        }
        Response.Clear();
        Response.ContentType = "application/vnd.ms-excel";
        // The name is placed inside quotes in the header so spaces survive.
        Response.AddHeader("Content-Disposition", "attachment; filename=\"" + reportName + ".xls\"");
        FpStudentsRankList.SaveExcel(Response.OutputStream);
        Response.End();
    }

    protected void btnprintmaster1_Click(object sender, EventArgs e)
    {
        // Prints the sheet under the heading kept in ViewState from the last report.
        Printcontrol1.ShowPrint(FpStudentsRankList, reportHeading);
    }
}
