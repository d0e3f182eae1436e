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
    static int semStrentgh = 0;
    static int semStrentghsub = 0;
    static int semStrentghsubK = 0;
    static bool semSubWiseforRank = false;
    static concen objSave = new concen();
    static bool semSubstrandSubnameWise = false;
    Hashtable has = new Hashtable();
    string[] spar = new string[] { "CGPA", "CWAM", "Average", "Over All" };
    string[] sssdf = new string[] { "Total", "Average" };
    string[] sssd = new string[] { "Individual Subject Total", "Cumulative Subject Total" };
    bool partwise = false;
    bool subjstrw = false;
    bool semstrandrunwise = false;

    void first()
    {
        useRedirectUrlReport();
        string columnfield;
        if (subjstrw)
        {
            if (ddlPartType.Items.Count == 0)
                return;
            string[] tot = sssd;
            columnfield = string.Empty;
            if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part i")
            {
                tot = sssdf;
                columnfield = " and Parttype='I'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part ii")
            {
                tot = sssdf;
                columnfield = " and Parttype='II'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part iii")
            {
                tot = sssdf;
                columnfield = " and Parttype='III'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part iv")
            {
                tot = sssdf;
                columnfield = " and Parttype='IV'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "part v")
            {
                tot = sssdf;
                columnfield = " and Parttype='V'";
            }
            else if (ddlPartType.SelectedItem.Text.Trim().ToLower() == "no group")
            {
                tot = sssdf;
                columnfield = " and Parttype='No Group'";
            }
            else if (ddlPartType.Items.Count > 0)
            {
                string partTypeName = ddlPartType.SelectedItem.Text.Trim();
                useRedirectUrlPath = useRedirectUrlPath.Replace("PartType", partTypeName);
                tot = sssdf;
                columnfield = " and Parttype='" + SqlText(partTypeName) + "'";
            }
            ddlRankBySubject.Items.Clear();
            ddlSubReportType.Items.Clear();
            ddlSubReportType.Items.Add(tot[0] + "");
            ddlSubReportType.Items.Add(tot[1] + "");
            if (semStrentghsub == 1)
                ddlSubReportType.Items.RemoveAt(1);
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

            partTypeDisplayValue();

            columnfield = " and Parttype='I'";

            if (ddlReportType.Items.Count > 0)
            {
                string subReportTypeName = ddlReportType.SelectedItem.Text.Trim();
                useRedirectUrlPath = useRedirectUrlPath.Replace("ReportType", subReportTypeName);                
            }

            if (ddlPartType.Items.Count > 0)
            {
                string partTypeName = ddlPartType.SelectedItem.Text.Trim();
                columnfield += " and Parttype='" + SqlText(partTypeName) + "'";
                useRedirectUrlPath = useRedirectUrlPath.Replace("PartType", partTypeName);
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
                    columnfield += " and Registration.Sections like '" + SqlText(partTypeName) + "%'";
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
            ddlRankBy.Items.Clear();
            for (int row = 0; row < cblGroupBy.Items.Count; row++)
            {
                if (cblGroupBy.Items[row].Selected == true)
                {
                    ddlRankBy.Items.Add(spar[row] + "");
                }
            }
            ddlRankBySubject.Items.Clear();
            ddlSubReportType.Items.Clear();
            for (int tt = 0; tt < sssdf.Length; tt++)
            {
                ddlSubReportType.Items.Add(sssdf[tt] + "");
            }
            if (semStrentgh == 1 && semStrentghsub != 1)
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
            if (CheckBoxDuplicates(ddlRankBy) == "1")
            {
                ddlRankBy.SelectedIndex = 1;
            }
        }
        if (subjstrw)
        {

        }
        else if (chkSem.Checked && (cblSem.Items.Count == 0 || cblSem.Items.Count == 1))
        {
            return;
        }
        string[] dociln1 = textName();
        txtexcelname1.Text = dociln1[0] + " - " + dociln1[1] + " - " + dociln1[2] + " - " + ddlBatch.SelectedItem.Text + " - " + ddlDegree.SelectedItem.Text + " - " + ddlBranch.SelectedItem.Text + " - " + ddlReportType.SelectedItem.Text;
        FpStudentsRankList.Visible = true;
        string querydegree = "select distinct d.Degree_name from Department r, Degree d,Course c where c.Course_Id=d.Course_Id and r.Dept_Code=d.Dept_Code and d.Degree_code='" + SqlText(ddlBranch.SelectedItem.Value) + "'";
        DataSet dsdegree = d2.select_method_wo_parameter(querydegree, "Text");
        if (dsdegree.Tables[0].Rows.Count > 0)
        {
            txtDegree.Text = dsdegree.Tables[0].Rows[0]["Degree_name"].ToString();
        }
        FpStudentsRankList.Sheets[0].RowCount = 0;
        FpStudentsRankList.Sheets[0].ColumnCount = 0;
        bindHeaderall();
        DataSet dsstudent = new DataSet();
        string stream = string.Empty;
        if (subjstrw == true)
        {
            string subjectss = string.Empty;
            foreach (ListItem li in cblSubject.Items)
            {
                if (li.Selected == true)
                {
                    subjectss += "'" + SqlText(li.Value) + "',";
                }
            }
            if (subjectss != "")
            {
                subjectss = subjectss.TrimEnd(',');
            }
            if (subjectss != "" && ddlPartType.Items.Count > 0)
            {
                if (stream.Trim() != "")
                {
                    columnfield += " and Subject_Type in(select subject_type from subjecttype where subjecttype.subject_type in(" + subjectss + ") and batch_year='" + SqlText(ddlBatch.SelectedItem.Value) + "' and edu_level='" + SqlText(ddlEduLevel.SelectedItem.Text) + "') and ExamTotal.subject_no in(" + subjectss + ")";
                    columnfield += " and Stream in(" + stream + ")";
                }
                else
                {
                    columnfield += " and Subject_Type in(select subjecttype.subject_type from subjecttype where subjecttype.subject_type in(" + subjectss + ") and batch_year='" + SqlText(ddlBatch.SelectedItem.Value) + "' and edu_level='" + SqlText(ddlEduLevel.SelectedItem.Text) + "') and ExamTotal.subject_no in(" + subjectss + ")";
                }
            }
        }
        else
        {
            if (stream.Trim() != "")
            {
                columnfield += " and Stream in(" + stream + ")";
            }
        }
        dsstudent = getDs(columnfield, partwise);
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
                if (!string.IsNullOrEmpty(dr["sections"].ToString()))
                {
                    DataRow dr1;
                    string sec = dr["sections"].ToString();
                    if (sec.Trim().ToLower() != "")
                    {
                        string[] sec1 = sec.Split(',');
                        for (int i1 = 0; i1 < sec1.Length; i1++)
                        {
                            dr1 = partdt.NewRow();
                            dr1["Parttype"] = dr["Parttype"].ToString();
                            string sec3 = sec1[i1].ToString();
                            dr1["sections"] = sec3;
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
            generateSheetReportpart(partdt, columnfield, false);
        }
        else if (subjstrw == true)
        {
            generateSheetReportSubjWise(dsstudent, columnfield);
        }
        else
        {
            generateSheetReportSem(dsstudent, columnfield, false);
        }
    }
    DataTable filter(DataView dv)
    {
        DataTable dts = new DataTable();
        if (dv.Count > 0)
        {
            dts = dv.ToTable();
        }
        return dts;
    }
    static string SqlText(string value)
    {
        return value == null ? string.Empty : value.Replace("'", "''");
    }
    Dictionary<int, double> limitpoints = new Dictionary<int, double>();
    Dictionary<int, string> gradevalue = new Dictionary<int, string>();
    DataTable grade = new DataTable();
    DataTable subname = new DataTable();
    string batchyears = string.Empty;
    string limitval = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        btnext.Visible = false;
        try
        {
            Session["columnheadernamecount"] = "";
            if (!IsPostBack)
            {
                first();
                visibleFalselb();
                semStrentgh = d2.semesterCount(ddlBatch.SelectedItem.Text, ddlBranch.SelectedItem.Value, batch, year);
                semStrentghsub = d2.semesterCount(ddlBatch.SelectedItem.Text, ddlBranch.SelectedItem.Value, "", "");
                has.Clear();
                has.Add("college_code", ddlCollege.SelectedItem.Value);
                has.Add("@testdate", year);
                has.Add("batch_year", ddlBatch.SelectedItem.Value);
                has.Add("criteria_no", ddlConcentration.SelectedItem.Value);
                has.Add("@percent", Convert.ToString(ConfigurationManager.AppSettings["percentage"]));
                has.Add("@cert", Convert.ToString(2));
                has.Add("grade_cumulative", Convert.ToString(ConfigurationManager.AppSettings["grade_cumulative"]));
                has.Add("Credit_Points", Convert.ToString(ConfigurationManager.AppSettings["Credit_Points"]));
                if (ddlSem.Items.Count > 0)
                    has.Add("@semester", Convert.ToString(ddlSem.SelectedItem.Text));
                ds = d2.select_method_wo_parameter("Proc_Common_Marksfetch", "sp", has);
                try
                {
                    limitval = d2.GetFunctionv("select LabelPrefix from Grade_master where college_code='" + SqlText(ddlCollege.SelectedItem.Value) + "' and batch_year in ('" + SqlText(ddlBatch.SelectedItem.Value) + "')and Degree_code ='" + SqlText(ddlBranch.SelectedItem.Value) + "' and Semester = 1 and Exam_Year='" + DateTime.Now.Year + "'and exam_month='" + DateTime.Now.Month + "'");
                    string[] getstuff = limitval.Split(',');
                    if (getstuff.Length > 1)
                    {
                        for (int h1 = 0; h1 < getstuff.Length; h1++)
                        {
                            string[] getstuff1 = getstuff[h1].ToString().Split('-');
                            int minlimit = Convert.ToInt32(getstuff1[1]);
                            int maxlimt = Convert.ToInt32(getstuff1[2]);
                            for (int limitnine = minlimit; limitnine <= maxlimt + 9; limitnine = limitnine + 10)
                            {
                                limitpoints.Add(limitnine, maxlimt - limitnine);
                            }
                        }
                    }
                }
                catch
                {
                }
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
            selectCommand = "select case when isnull(value,'M+R') ='''M+R''' then value else '''M+R''' end as value from Master_Settings where settings ='Total Mark Formula' and usercode = '" + SqlText(Convert.ToString(usercode)) + "'";
            columnValues.Tables.Add(dirAcc.selectDataTable(selectCommand));
            columnValues.Tables.Add(LoadPartType());
            for (int index = 0; index < columnCount; index++)
            {
                string text = cblColumnOrder.Items[index].Text;
                switch (text.Trim().ToLower())
                {
                    case "exam code":
                        value = columnValues.Tables[1].Rows.Count > 0 ? columnValues.Tables[1].Rows[0]["value"].ToString() : "0";
                        cblColumnOrder.Items[index].Value = value.Trim() == "0" ? "0" : "1";
                        break;
                    case "secure mark":
                        value = columnValues.Tables[2].Rows.Count > 0 ? columnValues.Tables[2].Rows[0]["value"].ToString() : "0";
                        cblColumnOrder.Items[index].Selected = value.Trim() == "0" ? true : false;
                        break;
                    case "total secured marks":
                        value = columnValues.Tables[2].Rows.Count > 0 ? columnValues.Tables[2].Rows[0]["value"].ToString() : "0";
                        cblColumnOrder.Items[index].Selected = value.Trim() == "'M+R'" ? true : false;
                        break;
                    case "staffname":
                        if (columnValues.Tables[0].Rows.Count > 0)
                        {
                            DataView dataView = new DataView(columnValues.Tables[0]);
                            dataView.RowFilter = "linkName='staffname'";
                            if (dataView.Count > 0)
                            {
                                cblColumnOrder.Items[index].Text = "" + dataView[0]["linkvalue"] + "";
                            }
                        }
                        break;
                    default:
                        if (columnValues.Tables[3].Rows.Count > 0)
                        {
                            string rowFilter = string.Empty;
                            rowFilter = "Parttype='I'";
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
                                rowFilter = "Parttype<>'I'";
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
        if (ddlPartType.Items.Count == 0)
        {
            return;
        }

        string partTypeName = ddlPartType.SelectedItem.Text.Trim().ToLower().Trim();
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
                        selectWhere = selectWhere == "" ? "'" + SqlText(cblBranch.Items[index].Value) + "'" : selectWhere + ",'" + SqlText(cblBranch.Items[index].Value) + "'";
                    }
                }
                if (!string.IsNullOrEmpty(selectWhere))
                {
                    selectWhere = " and Degree_code in (" + selectWhere + ")";
                }
            }
            string selectCommand = "select distinct Part_Type, case when len(Part_Type)<=3 and Part_Type<>'No Group' then 'Part '+Part_Type else Part_Type end as PartName from Exam_type where college_code='" + SqlText(ddlCollege.SelectedValue) + "'" + selectWhere + " order by Part_Type desc";
            dsPart.Tables.Add(dirAcc.selectDataTable(selectCommand));
            selectCommand = "select Configurationname, Configurationvalue from Partconfiguration";
            dsPart.Tables.Add(dirAcc.selectDataTable(selectCommand));
            int partRowCount = dsPart.Tables[0].Rows.Count;
            int configRowCount = dsPart.Tables[1].Rows.Count;
            DataTable returnValue = new DataTable();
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
                                    string rowFilter = dsPart.Tables[1].Rows[rowIndex]["Configurationname"].ToString();
                                    string value = dsPart.Tables[1].Rows[rowIndex]["Configurationvalue"].ToString();
                                    rowFilter = rowFilter.Split('-')[2];  //degree_code
                                    if (cblBranch.Items[colIndex].Value.Trim() == rowFilter.Trim())
                                    {
                                        dataView = new DataView(dsPart.Tables[0]);
                                        rowFilter = dsPart.Tables[1].Rows[rowIndex]["Configurationname"].ToString();
                                        rowFilter = rowFilter.Split('-')[3];  //part_type
                                        if (rowFilter.Trim().ToLower() == "part" + value.ToString().Trim().ToLower())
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
                hash.Add("Text", val.Trim());
                hash.Add("Default", "False");
                hash.Add("Selected", select.ToString().Trim());
                hashList.Add(hash);
            }
            DataTable source = ClsGlobalFind.Instance().GetItemsInfo(hashList);
            return source;
        }
        catch { }

        DataTable result = new DataTable();
        return result;
    }

    int count = 0;

    /// <summary>
    /// PartType Drop Down Lists
    /// </summary>
    void partTypeDisplayValue()
    {
        try
        {
            if (ddlCollege.Items.Count == 0 && ddlBranch.Items.Count == 0 && cblBranch.Items.Count == 0 && ddlPartType.Items.Count == 0 || this.cblPartType.Items.Count == 0)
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
                if (rowFilter != "Part_Type=''")
                {
                    Boolean queryStatus = dirAcc.selectScalarInt("select count(*) from partconfiguration") > 0 ? true : false;
                    if (queryStatus == true)
                    {
                        configValues.Tables.Add(dirAcc.selectDataTable("select Configurationname, Configurationvalue from Partconfiguration"));
                        configCount = configValues.Tables[0].Rows.Count;
                        if (configCount > 0)
                        {
                            for (int index = 0; index < partCount; index++)
                            {
                                for (int rowIndex = 0; rowIndex < configCount; rowIndex++)
                                {
                                    rowFilter = configValues.Tables[0].Rows[rowIndex]["Configurationname"].ToString();
                                    string value = configValues.Tables[0].Rows[rowIndex]["Configurationvalue"].ToString();
                                    rowFilter = rowFilter.Split('-')[2];
                                    if (cblBranch.Items[index].Value.ToString().Trim() == rowFilter.Trim())
                                    {
                                        rowFilter = configValues.Tables[0].Rows[rowIndex]["Configurationname"].ToString();
                                        rowFilter = rowFilter.Split('-')[3];
                                        if (rowFilter.Trim().ToLower() == "part" + value.ToString().Trim().ToLower())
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
                                            rowFilter = configValues.Tables[0].Rows[rowIndex]["Configurationname"].ToString();
                                            rowFilter = rowFilter.Split('-')[4];
                                            if (cblBranch.Items[index].Selected == true)
                                            {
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
                                if (rowFilter.Trim() == "exit")
                                {
                                    break;
                                }
                                rowFilter = "exit";
                            }
                        }
                    }
                }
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
                for (int index = 0; index < partCount; index++)
                {
                    if (cblPartType.Items[index].Selected == true)
                    {
                        ddlPartType.Items.Add(cblPartType.Items[index].Text);
                    }
                }
                if (ddlPartType.Items.Count == 0)
                {
                    cblPartType.Items[0].Selected = true;
                    ddlPartType.Items.Add(cblPartType.Items[0].Text);
                    txtPartType.Text = cblPartType.Items[0].Text;
                }
                if (ddlPartType.Items.Count == 1)
                {
                    cblPartType.Items[0].Selected = true;
                }
            }
        }
        catch (Exception ex)
        {
            ex.ToString();
        }
        return;
    }

    public void bindHeaderall()
    {
        int coun = 1;
        if (cblColumnOrder.Items[coun].Selected == true)
        {
            FpStudentsRankList.Sheets[0].ColumnCount++;
            FpStudentsRankList.Sheets[0].Columns[FpStudentsRankList.Sheets[0].ColumnCount - 1].Width = 55;
            FpStudentsRankList.Sheets[0].SetColumnMerge(FpStudentsRankList.Sheets[0].ColumnCount - 1, FarPoint.Web.Spread.Model.MergePolicy.Always);
        }

        double count = 1;

        for (int i = 0; i < cblColumnOrder.Items.Count; i++)
        {
            if (i >= 1 && ddlPartType.Items.Count > 0)
            {
                if (cblColumnOrder.Items[i].Enabled == false)
                {
                    continue;
                }
            }
            if (cblColumnOrder.Items[i].Selected && cblColumnOrder.Items[i].Text.Trim().ToLower() != "enrollment no")
            {
                FpStudentsRankList.Sheets[0].ColumnCount++;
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
                FpStudentsRankList.Sheets[0].SetColumnMerge(FpStudentsRankList.Sheets[0].ColumnCount - 1, FarPoint.Web.Spread.Model.MergePolicy.Always);
            }
        }
        FpStudentsRankList.Sheets[0].ColumnHeader.Columns[0].Width = 50;
    }

    /// <summary>
    /// CheckBox Duplicates
    /// </summary>
    public string CheckBoxDuplicates(Object obj)
    {
        int ij = 0;
        string ctrlval = "";
        string selecitem = "";
        DropDownList txt2 = new DropDownList();
        if (obj.GetType() == typeof(CheckBoxList))
        {
            CheckBoxList chkl_class = new CheckBoxList();
            chkl_class = (CheckBoxList)obj;
            foreach (ListItem li in chkl_class.Items)
            {
                if (li.Selected == true)
                {
                    ij = ij + 1;
                    selecitem = li.Text.ToString().Trim();
                    if (ij == 1)
                    {
                        ctrlval = li.Text;
                        foreach (ListItem li2 in chkl_class.Items)
                        {
                            if (selecitem == li2.Text.ToString())
                            {
                            }
                            else if (li2.Text.ToString() == ctrlval.ToString())
                            {
                                chkl_class.Items[chkl_class.Items.IndexOf(li2)].Selected = false;
                            }
                        }
                    }
                }
            }
        }
        else if (obj.GetType() == typeof(DropDownList))
        {
            DropDownList ddl = new DropDownList();
            ddl = (DropDownList)obj;
            foreach (ListItem li in ddl.Items)
            {
                ij = ij + 1;
                if (ij == 1)
                {
                    ctrlval = li.Text;
                }
                else
                {
                    if (ctrlval.ToString() == li.Text.ToString())
                    {
                        txt2.Text = "1";
                        return txt2.Text; ;
                    }
                }
            }
        }
        return ctrlval;
    }
}
