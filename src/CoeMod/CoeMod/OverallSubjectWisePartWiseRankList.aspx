<%@ Page Title="Overall Consolidate/Subject/Part Wise Rank List" Language="C#" MasterPageFile="~/CoeMod/COESubSiteMaster.master"
    AutoEventWireup="true" CodeFile="OverallSubjectWisePartWiseRankList.aspx.cs" Inherits="CoeMod_SubjectsPartWiseRankList"
    EnableEventValidation="false" MaintainScrollPositionOnPostBack="true" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="asp" %>
<%@ Register Assembly="FarPoint.Web.Spread" Namespace="FarPoint.Web.Spread" TagPrefix="FarPoint" %>
<%@ Register Src="~/Usercontrols/PrintMaster.ascx" TagName="printmaster" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
    <script src="//ajax.googleapis.com/ajax/libs/jquery/1.11.1/jquery.min.js"></script>
    <script type="text/javascript">
        function display1() {
            document.getElementById('<%#lbl_norec1.ClientID %>').innerHTML = "";
        }
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <asp:UpdatePanel ID="upnlMain" runat="server">
        <ContentTemplate>
            <asp:UpdateProgress ID="upProgMain" runat="server" DynamicLayout="true" AssociatedUpdatePanelID="upnlMain">
                <ProgressTemplate>
                </ProgressTemplate>
            </asp:UpdateProgress>
            <asp:ModalPopupExtender ID="mpopExtMain" runat="server" TargetControlID="upProgMain"
                PopupControlID="upProgMain">
            </asp:ModalPopupExtender>
            <div>
                <center>
                    <table>
                        <tr>
                            <td>
                                <asp:Label ID="lblCollege" runat="server" Text="College" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium"></asp:Label>
                            </td>
                            <td>
                                <div style="position: relative;">
                                    <asp:UpdatePanel ID="upnlCollege" runat="server">
                                        <ContentTemplate>
                                            <asp:TextBox ID="txtCollege" runat="server" Width="90px" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                            <asp:Panel ID="pnlCollege" runat="server" CssClass="multxtpanel" Style="width: 330px;
                                                height: auto; overflow: auto; margin: 0px; padding: 0px;">
                                                <asp:CheckBox ID="chkCollege" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                    Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkCollege_CheckedChanged" />
                                                <asp:CheckBoxList ID="cblCollege" runat="server" Font-Bold="True" Font-Size="Medium"
                                                    Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; height: auto; margin: 0px;
                                                    padding: 0px; border: 0px;" OnSelectedIndexChanged="cblCollege_SelectedIndexChanged">
                                                </asp:CheckBoxList>
                                            </asp:Panel>
                                            <asp:PopupControlExtender ID="popExtCollege" runat="server" TargetControlID="txtCollege"
                                                PopupControlID="pnlCollege" Position="Bottom">
                                            </asp:PopupControlExtender>
                                        </ContentTemplate>
                                    </asp:UpdatePanel>
                                </div>
                            </td>
                            <td>
                                <asp:Label ID="lblStream" runat="server" Text="Stream" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium"></asp:Label>
                            </td>
                            <td>
                                <div style="position: relative;">
                                    <asp:UpdatePanel ID="upnlStream" runat="server">
                                        <ContentTemplate>
                                            <asp:TextBox ID="txtStream" runat="server" Width="75px" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                            <asp:Panel ID="pnlStream" runat="server" CssClass="multxtpanel" Style="width: auto;
                                                height: auto; overflow: auto; margin: 0px; padding: 0px;">
                                                <asp:CheckBox ID="chkStream" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                    Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkStream_CheckedChanged" />
                                                <asp:CheckBoxList ID="cblStream" runat="server" Font-Bold="True" Font-Size="Medium"
                                                    Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; height: auto; margin: 0px;
                                                    padding: 0px; border: 0px;" OnSelectedIndexChanged="cblStream_SelectedIndexChanged">
                                                </asp:CheckBoxList>
                                            </asp:Panel>
                                            <asp:PopupControlExtender ID="popExtStream" runat="server" TargetControlID="txtStream"
                                                PopupControlID="pnlStream" Position="Bottom">
                                            </asp:PopupControlExtender>
                                        </ContentTemplate>
                                    </asp:UpdatePanel>
                                </div>
                            </td>
                            <td>
                                <asp:Label ID="lblEduLevel" runat="server" Text="Edu Level" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium"></asp:Label>
                            </td>
                            <td>
                                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                                    <ContentTemplate>
                                        <asp:DropDownList ID="ddlEduLevel" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                            Font-Size="Medium" CssClass="arrow" AutoPostBack="True" OnSelectedIndexChanged="ddlEduLevel_SelectedIndexChanged">
                                        </asp:DropDownList>
                                    </ContentTemplate>
                                </asp:UpdatePanel>
                            </td>
                            <td>
                                <asp:Label ID="lblBatch" runat="server" Text="Batch" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium"></asp:Label>
                            </td>
                            <td>
                                <div style="position: relative;">
                                    <asp:UpdatePanel ID="upnlBatch" runat="server">
                                        <ContentTemplate>
                                            <asp:TextBox ID="txtBatch" runat="server" Visible="false" Width="70px" Font-Bold="True"
                                                Font-Names="Book Antiqua" Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true"
                                                Text="--Select--"></asp:TextBox>
                                            <asp:Panel ID="pnlBatch" runat="server" Visible="false" CssClass="multxtpanel" Style="width: 90px;
                                                height: 200px; overflow: auto; margin: 0px; padding: 0px;">
                                                <asp:CheckBox ID="chkBatch" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                    Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkBatch_CheckedChanged" />
                                                <asp:CheckBoxList ID="cblBatch" runat="server" Font-Bold="True" Font-Size="Medium"
                                                    Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; margin: 0px; padding: 0px;
                                                    border: 0px; height: auto;" OnSelectedIndexChanged="cblBatch_SelectedIndexChanged">
                                                </asp:CheckBoxList>
                                            </asp:Panel>
                                            <asp:PopupControlExtender ID="popExtBatch" runat="server" TargetControlID="txtBatch"
                                                PopupControlID="pnlBatch" Position="Bottom">
                                            </asp:PopupControlExtender>
                                            <asp:DropDownList ID="ddlBatch" runat="server" Visible="true" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium" CssClass="arrow" AutoPostBack="True" OnSelectedIndexChanged="ddlBatch_SelectedIndexChanged">
                                            </asp:DropDownList>
                                        </ContentTemplate>
                                    </asp:UpdatePanel>
                                </div>
                            </td>
                            <td>
                                <asp:Label ID="lblDegree" runat="server" Text="Degree" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium"></asp:Label>
                            </td>
                            <td>
                                <div style="position: relative;">
                                    <asp:UpdatePanel ID="upnlDegree" runat="server">
                                        <ContentTemplate>
                                            <asp:TextBox ID="txtDegree" runat="server" Width="75px" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                            <asp:Panel ID="pnlDegree" runat="server" CssClass="multxtpanel" Style="width: 100px;
                                                margin: 0px; padding: 0px; height: 200px; overflow: auto;">
                                                <asp:CheckBox ID="chkDegree" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                    Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkDegree_CheckedChanged" />
                                                <asp:CheckBoxList ID="cblDegree" runat="server" Font-Bold="True" Font-Size="Medium"
                                                    Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; height: auto; margin: 0px;
                                                    padding: 0px; border: 0px;" OnSelectedIndexChanged="cblDegree_SelectedIndexChanged">
                                                </asp:CheckBoxList>
                                            </asp:Panel>
                                            <asp:PopupControlExtender ID="popExtDegree" runat="server" TargetControlID="txtDegree"
                                                PopupControlID="pnlDegree" Position="Bottom">
                                            </asp:PopupControlExtender>
                                        </ContentTemplate>
                                    </asp:UpdatePanel>
                                </div>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="12">
                                <table>
                                    <tr>
                                        <td>
                                            <asp:Label ID="lblBranch" runat="server" Text="Branch" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <div style="position: relative;">
                                                <asp:UpdatePanel ID="upnlBranch" runat="server">
                                                    <ContentTemplate>
                                                        <asp:TextBox ID="txtBranch" runat="server" Width="100px" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                                        <asp:Panel ID="pnlBranch" runat="server" CssClass="multxtpanel" Style="width: auto;
                                                            height: 200px; overflow: auto; margin: 0px; padding: 0px;">
                                                            <asp:CheckBox ID="chkBranch" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                                Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkBranch_CheckedChanged" />
                                                            <asp:CheckBoxList ID="cblBranch" runat="server" Font-Bold="True" Font-Size="Medium"
                                                                Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; height: auto; margin: 0px;
                                                                padding: 0px; border: 0px;" OnSelectedIndexChanged="cblBranch_SelectedIndexChanged">
                                                            </asp:CheckBoxList>
                                                        </asp:Panel>
                                                        <asp:PopupControlExtender ID="popExtBranch" runat="server" TargetControlID="txtBranch"
                                                            PopupControlID="pnlBranch" Position="Bottom">
                                                        </asp:PopupControlExtender>
                                                    </ContentTemplate>
                                                </asp:UpdatePanel>
                                            </div>
                                        </td>
                                        <td>
                                            <asp:Label ID="lblReportType" runat="server" Text="Report Type" Font-Bold="True"
                                                Font-Names="Book Antiqua" Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <asp:DropDownList ID="ddlReportType" runat="server" Width="100px" Font-Bold="True"
                                                Font-Names="Book Antiqua" Font-Size="Medium" CssClass="arrow" AutoPostBack="True"
                                                OnSelectedIndexChanged="ddlReportType_SelectedIndexChanged">
                                                <asp:ListItem Selected="True" Value="1">Semester Wise</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="2">Subject Wise</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="3">Consolidate Report</asp:ListItem>
                                            </asp:DropDownList>
                                        </td>
                                        <td>
                                            <asp:Label ID="lblSem" runat="server" Text="Sem" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <div style="position: relative;">
                                                <asp:UpdatePanel ID="upnlSem" runat="server">
                                                    <ContentTemplate>
                                                        <asp:TextBox ID="txtSem" runat="server" Width="70px" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                                        <asp:Panel ID="pnlSem" runat="server" CssClass="multxtpanel" Style="width: 100px;
                                                            height: 200px; overflow: auto; margin: 0px; padding: 0px;">
                                                            <asp:CheckBox ID="chkSem" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                                Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkSem_CheckedChanged" />
                                                            <asp:CheckBoxList ID="cblSem" runat="server" Font-Bold="True" Font-Size="Medium"
                                                                Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; height: auto; margin: 0px;
                                                                padding: 0px; border: 0px;" OnSelectedIndexChanged="cblSem_SelectedIndexChanged">
                                                            </asp:CheckBoxList>
                                                        </asp:Panel>
                                                        <asp:PopupControlExtender ID="popExtSem" runat="server" TargetControlID="txtSem"
                                                            PopupControlID="pnlSem" Position="Bottom">
                                                        </asp:PopupControlExtender>
                                                        <asp:DropDownList ID="ddlSem" runat="server" Visible="false" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" CssClass="arrow" AutoPostBack="True" OnSelectedIndexChanged="ddlSem_SelectedIndexChanged">
                                                        </asp:DropDownList>
                                                    </ContentTemplate>
                                                </asp:UpdatePanel>
                                            </div>
                                        </td>
                                        <td>
                                            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                                                <ContentTemplate>
                                                    <asp:Label ID="lblPartType" runat="server" Text="Part Type" Font-Bold="True" Font-Names="Book Antiqua"
                                                        Font-Size="Medium"></asp:Label>
                                                </ContentTemplate>
                                            </asp:UpdatePanel>
                                        </td>
                                        <td>
                                            <div style="position: relative;">
                                                <asp:UpdatePanel ID="upnlPart" runat="server">
                                                    <ContentTemplate>
                                                        <asp:DropDownList ID="ddlPartType" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" CssClass="arrow" AutoPostBack="True" OnSelectedIndexChanged="ddlPartType_SelectedIndexChanged">
                                                        </asp:DropDownList>
                                                        <asp:TextBox ID="txtPartType" runat="server" Visible="false"></asp:TextBox>
                                                        <asp:CheckBoxList ID="cblPartType" runat="server" Visible="false">
                                                        </asp:CheckBoxList>
                                                        <asp:DropDownList ID="ddlConcentration" runat="server" Visible="false">
                                                            <asp:ListItem Value="0">All</asp:ListItem>
                                                        </asp:DropDownList>
                                                        <asp:Button ID="btnext" runat="server" Visible="false" />
                                                        <asp:Image ID="imgNoRec" runat="server" Visible="false" />
                                                    </ContentTemplate>
                                                </asp:UpdatePanel>
                                            </div>
                                        </td>
                                        <td>
                                            <asp:Label ID="lblSubject" runat="server" Text="Subject" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <div style="position: relative;">
                                                <asp:UpdatePanel ID="upnlSubject" runat="server">
                                                    <ContentTemplate>
                                                        <asp:TextBox ID="txtSubject" runat="server" Width="85px" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                                        <asp:Panel ID="pnlSubject" runat="server" CssClass="multxtpanel" Style="width: 250px;
                                                            height: 200px; overflow: auto; margin: 0px; padding: 0px;">
                                                            <asp:CheckBox ID="chkSubject" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                                Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkSubject_CheckedChanged" />
                                                            <asp:CheckBoxList ID="cblSubject" runat="server" Font-Bold="True" Font-Size="Medium"
                                                                Font-Names="Book Antiqua" AutoPostBack="True" Style="width: auto; height: auto; margin: 0px;
                                                                padding: 0px; border: 0px;" OnSelectedIndexChanged="cblSubject_SelectedIndexChanged">
                                                            </asp:CheckBoxList>
                                                        </asp:Panel>
                                                        <asp:PopupControlExtender ID="popExtSubject" runat="server" TargetControlID="txtSubject"
                                                            PopupControlID="pnlSubject" Position="Bottom">
                                                        </asp:PopupControlExtender>
                                                    </ContentTemplate>
                                                </asp:UpdatePanel>
                                            </div>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="12">
                                <table>
                                    <tr>
                                        <td>
                                            <asp:Label ID="lblRankBy" runat="server" Text="Rank By" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <asp:DropDownList ID="ddlRankBy" runat="server" Visible="true" Width="100px" Font-Bold="True"
                                                Font-Names="Book Antiqua" Font-Size="Medium" CssClass="arrow">
                                                <asp:ListItem Selected="True" Value="0">CGPA</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="1">CWAM</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="2">Average</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="3">Over All Total</asp:ListItem>
                                            </asp:DropDownList>
                                            <asp:DropDownList ID="ddlRankBySubject" runat="server" Visible="false" Width="100px"
                                                Font-Bold="True" Font-Names="Book Antiqua" Font-Size="Medium" CssClass="arrow">
                                                <asp:ListItem Selected="True" Value="0">Total</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="1">Average</asp:ListItem>
                                            </asp:DropDownList>
                                        </td>
                                        <td>
                                            <asp:Label ID="lblSubReportType" runat="server" Text="Format" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <asp:DropDownList ID="ddlSubReportType" runat="server" Visible="false" Width="100px"
                                                Font-Bold="True" Font-Names="Book Antiqua" Font-Size="Medium" CssClass="arrow">
                                                <asp:ListItem Selected="True" Value="0">Individual Subject Total</asp:ListItem>
                                                <asp:ListItem Selected="False" Value="1">Cumulative Subject Total</asp:ListItem>
                                            </asp:DropDownList>
                                        </td>
                                        <td>
                                            <asp:Label ID="lblTop" runat="server" Text="Top Rank" Font-Bold="True" Font-Names="Book Antiqua"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                        <td>
                                            <asp:TextBox ID="txtTop" runat="server" Visible="true" Font-Size="Medium" Font-Bold="True"
                                                Font-Names="Book Antiqua" Width="45px" Text="" CssClass="textbox  txtheight2" MaxLength="2"></asp:TextBox>
                                            <asp:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtTop"
                                                FilterType="Numbers">
                                            </asp:FilteredTextBoxExtender>
                                        </td>
                                        <td>
                                            <asp:CheckBox ID="chkDepartmentWise" runat="server" Checked="false" Text="Rank List Partition"
                                                AutoPostBack="true" OnCheckedChanged="chkDepartmentWise_CheckedChanged" />
                                        </td>
                                        <td>
                                            <div id="divGroupBy" runat="server" visible="false">
                                                <table>
                                                    <tr>
                                                        <td>
                                                            <asp:Label ID="lblGroupBy" runat="server" Text="Rank Group By" Font-Bold="True"
                                                                Font-Names="Book Antiqua" Font-Size="Medium"></asp:Label>
                                                        </td>
                                                        <td>
                                                            <div id="divAll" runat="server" visible="false" style="position: relative;">
                                                                <asp:UpdatePanel ID="upnlGroupBy" runat="server">
                                                                    <ContentTemplate>
                                                                        <asp:TextBox ID="txtGroupBy" runat="server" Width="85px" Font-Bold="True" Font-Names="Book Antiqua"
                                                                            Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                                                        <asp:Panel ID="pnlGroupBy" runat="server" CssClass="multxtpanel" Style="width: 250px;
                                                                            height: 200px; overflow: auto; margin: 0px; padding: 0px;">
                                                                            <asp:CheckBox ID="chkGroupBy" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                                                Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkGroupBy_CheckedChanged" />
                                                                            <asp:CheckBoxList ID="cblGroupBy" runat="server" AutoPostBack="True" Font-Bold="True"
                                                                                Font-Size="Medium" RepeatLayout="Table" RepeatDirection="Vertical" OnSelectedIndexChanged="cblGroupBy_SelectedIndexChanged">
                                                                                <asp:ListItem Selected="False" Value="0">College Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="1">Stream Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="2">EduLevel Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="3">Batch Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="4">Department Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="5">Degree Wise</asp:ListItem>
                                                                            </asp:CheckBoxList>
                                                                        </asp:Panel>
                                                                        <asp:PopupControlExtender ID="popExtGroupBy" runat="server" TargetControlID="txtGroupBy"
                                                                            PopupControlID="pnlGroupBy" Position="Bottom">
                                                                        </asp:PopupControlExtender>
                                                                    </ContentTemplate>
                                                                </asp:UpdatePanel>
                                                            </div>
                                                            <div id="divSubjectWise" runat="server" visible="false" style="position: relative;">
                                                                <asp:UpdatePanel ID="upnlSubGroupBy" runat="server">
                                                                    <ContentTemplate>
                                                                        <asp:TextBox ID="txtSubGroupBy" runat="server" Width="85px" Font-Bold="True" Font-Names="Book Antiqua"
                                                                            Font-Size="Medium" CssClass="textbox  txtheight2" ReadOnly="true" Text="--Select--"></asp:TextBox>
                                                                        <asp:Panel ID="pnlSubGroupBy" runat="server" CssClass="multxtpanel" Style="width: 250px;
                                                                            height: 200px; overflow: auto; margin: 0px; padding: 0px;">
                                                                            <asp:CheckBox ID="chkSubGroupBy" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                                                Font-Size="Medium" Text="Select All" AutoPostBack="True" OnCheckedChanged="chkSubGroupBy_CheckedChanged" />
                                                                            <asp:CheckBoxList ID="cblSubGroupBy" runat="server" AutoPostBack="True" Font-Bold="True"
                                                                                Font-Size="Medium" RepeatLayout="Table" RepeatDirection="Vertical" OnSelectedIndexChanged="cblSubGroupBy_SelectedIndexChanged">
                                                                                <asp:ListItem Selected="False" Value="0">College Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="1">Stream Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="2">EduLevel Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="3">Batch Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="4">Department Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="5">Degree Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="6">Subject Name Wise</asp:ListItem>
                                                                                <asp:ListItem Selected="False" Value="7">Subject Code Wise</asp:ListItem>
                                                                            </asp:CheckBoxList>
                                                                        </asp:Panel>
                                                                        <asp:PopupControlExtender ID="popExtSubGroupBy" runat="server" TargetControlID="txtSubGroupBy"
                                                                            PopupControlID="pnlSubGroupBy" Position="Bottom">
                                                                        </asp:PopupControlExtender>
                                                                    </ContentTemplate>
                                                                </asp:UpdatePanel>
                                                            </div>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </div>
                                        </td>
                                        <td>
                                            <asp:Button ID="btnGo" runat="server" CssClass="textbox textbox1" Font-Bold="True"
                                                Font-Size="Medium" Font-Names="Book Antiqua" Style="width: auto; height: auto;"
                                                Text="Go" OnClick="btnGo_Click" />
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                    <asp:Panel ID="pnlHeaderFilter" runat="server" BackImageUrl="~/Menu/Top Band-2.jpg"
                        CssClass="table2" Height="22px" Width="850px" Style="margin-top: -0.1%; margin-bottom: 10px;">
                        <asp:Label ID="lblFilter" runat="server" Text="Column Order" Font-Size="Medium" Font-Bold="True"
                            Font-Names="Book Antiqua" Style="margin-left: 0%;"></asp:Label>
                        <asp:Image ID="imgFilter" runat="server" CssClass="cpimage" AlternateText="" ImageAlign="Right" />
                    </asp:Panel>
                </center>
            </div>
            <center>
                <asp:Panel ID="pnlColumnOrder" runat="server" BackImageUrl="~/Menu/Top Band-2.jpg"
                    CssClass="table2" Width="850px">
                    <table>
                        <tr>
                            <td>
                                <asp:CheckBox ID="chkColumnOrderAll" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium" Text="Select All" AutoPostBack="true" OnCheckedChanged="chkColumnOrderAll_CheckedChanged" />
                            </td>
                            <td>
                                <asp:LinkButton ID="lbtnRemoveAll" runat="server" Font-Size="X-Small" Height="16px"
                                    Style="font-family: 'Book Antiqua'; color: #ffffff; font-weight: 700; font-size: small;
                                    margin-left: -599px;" Visible="false" Width="111px" OnClick="lbtnRemoveAll_Click">Remove All</asp:LinkButton>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <asp:TextBox ID="txtOrder" runat="server" Visible="false" Width="837px" TextMode="MultiLine"
                                    CssClass="noresize" AutoPostBack="true" Enabled="false"></asp:TextBox>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <asp:CheckBoxList ID="cblColumnOrder" runat="server" Height="43px" AutoPostBack="true"
                                    Width="850px" Style="font-family: 'Book Antiqua'; font-weight: 700; font-size: medium;"
                                    RepeatColumns="5" RepeatDirection="Horizontal" OnSelectedIndexChanged="cblColumnOrder_SelectedIndexChanged">
                                    <asp:ListItem Value="0" Selected="True">SNo</asp:ListItem>
                                    <asp:ListItem Value="1" Selected="True">College Name</asp:ListItem>
                                    <asp:ListItem Value="2" Selected="True">Batch Year</asp:ListItem>
                                    <asp:ListItem Value="3" Selected="True">Stream</asp:ListItem>
                                    <asp:ListItem Value="4" Selected="True">Edulevel</asp:ListItem>
                                    <asp:ListItem Value="5" Selected="True">Course Name</asp:ListItem>
                                    <asp:ListItem Value="6" Selected="True">Department Name</asp:ListItem>
                                    <asp:ListItem Value="7" Selected="True">Degree Name</asp:ListItem>
                                    <asp:ListItem Value="8" Selected="True">Semester</asp:ListItem>
                                    <asp:ListItem Value="9" Selected="True">Register No</asp:ListItem>
                                    <asp:ListItem Value="10" Selected="True">Roll No</asp:ListItem>
                                    <asp:ListItem Value="11" Selected="True">Admission No</asp:ListItem>
                                    <asp:ListItem Value="12" Selected="True">Student Name</asp:ListItem>
                                    <asp:ListItem Value="13" Selected="True">Total Secured Marks</asp:ListItem>
                                    <asp:ListItem Value="14" Selected="True">Average</asp:ListItem>
                                    <asp:ListItem Value="15" Selected="True">CGPA</asp:ListItem>
                                    <asp:ListItem Value="16" Selected="True">CWAM</asp:ListItem>
                                    <asp:ListItem Value="17" Selected="True">Grade</asp:ListItem>
                                    <asp:ListItem Value="18" Enabled="false" Selected="True">Rank</asp:ListItem>
                                    <asp:ListItem Value="19" Selected="True">Signature Of the HOD</asp:ListItem>
                                </asp:CheckBoxList>
                            </td>
                        </tr>
                    </table>
                </asp:Panel>
            </center>
            <asp:CollapsiblePanelExtender ID="cpecolumnorder" runat="server" TargetControlID="pnlColumnOrder"
                CollapseControlID="pnlHeaderFilter" ExpandControlID="pnlHeaderFilter" Collapsed="true"
                TextLabelID="lblFilter" CollapsedSize="0" ImageControlID="imgFilter" CollapsedImage="~/images/right.jpeg"
                ExpandedImage="~/images/down.jpeg">
            </asp:CollapsiblePanelExtender>
            <asp:Label ID="lblErrSearch" runat="server" Text="" ForeColor="Red" Visible="false"
                Font-Bold="True" Font-Names="Book Antiqua" Style="margin: 0px; margin-bottom: 15px;
                margin-top: 10px; position: relative;" Font-Size="Medium"></asp:Label>
            <center>
                <asp:UpdatePanel ID="Updp_Degree" runat="server">
                    <ContentTemplate>
                        <div id="divMainContents" runat="server" visible="false" style="margin: 0px; margin-bottom: 5px;
                            margin-top: 10px; text-align: left;">
                            <center>
                                <div id="divSpread" style="margin: 0px; margin-bottom: 5px; margin-top: 10px;
                                    text-align: left; left: 0%;">
                                    <div id="divPrint1" runat="server" style="margin: 0px; margin-top: 20px; text-align: center;">
                                        <center>
                                            <table>
                                                <tr>
                                                    <td colspan="4">
                                                        <asp:Label ID="lbl_norec1" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" ForeColor="Red" Text="Please Enter Your Report Name" Visible="false"></asp:Label>
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td>
                                                        <asp:Label ID="lblrptname1" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" Text="Report Name"></asp:Label>
                                                    </td>
                                                    <td>
                                                        <asp:TextBox ID="txtexcelname1" runat="server" CssClass="textbox textbox1" Height="20px"
                                                            Width="180px" Style="font-family: 'Book Antiqua'" Font-Bold="True" Font-Names="Book Antiqua"
                                                            onkeypress="display1()" Font-Size="Medium"></asp:TextBox>
                                                        <asp:FilteredTextBoxExtender ID="FilteredTextBoxExtender9" runat="server" TargetControlID="txtexcelname1"
                                                            FilterType="LowercaseLetters, UppercaseLetters, Custom, Numbers" ValidChars="(),.[]_"
                                                            InvalidChars="\/">
                                                        </asp:FilteredTextBoxExtender>
                                                    </td>
                                                    <td>
                                                        <asp:Button ID="btnExcel1" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" Style="width: auto; height: auto;" Text="Export To Excel"
                                                            CssClass="textbox textbox1" OnClick="btnExcel1_Click" />
                                                    </td>
                                                    <td>
                                                        <asp:Button ID="btnprintmaster1" runat="server" Text="Print" Font-Names="Book Antiqua"
                                                            Font-Size="Medium" Font-Bold="True" Style="width: auto;
                                                            height: auto;" CssClass="textbox textbox1" OnClick="btnprintmaster1_Click" />
                                                        <uc1:printmaster ID="Printcontrol1" runat="server" Visible="false" />
                                                    </td>
                                                </tr>
                                            </table>
                                        </center>
                                        <center>
                                            <FarPoint:FpSpread ID="FpStudentsRankList" runat="server" autopostback="false" Width="1000px"
                                                Visible="true" BorderStyle="Solid" BorderWidth="0px" CssClass="spreadborder"
                                                ShowHeaderSelection="false" Style="width: auto; height: auto; left: 0%; margin: 0px;
                                                margin-bottom: 15px; margin-top: 10px; padding: 0px;">
                                                <Sheets>
                                                    <FarPoint:SheetView SheetName="Sheet1" AllowPage="false" PageSize="100">
                                                    </FarPoint:SheetView>
                                                </Sheets>
                                            </FarPoint:FpSpread>
                                        </center>
                                    </div>
                                </div>
                            </center>
                        </div>
                    </ContentTemplate>
                    <Triggers>
                        <asp:PostBackTrigger ControlID="btnExcel1" />
                        <asp:PostBackTrigger ControlID="btnprintmaster1" />
                    </Triggers>
                </asp:UpdatePanel>
            </center>
            <center>
                <div id="divPopAlert" runat="server" visible="false" style="height: 400em; z-index: 2000;
                    width: 100%; background-color: rgba(54, 25, 25, .2); position: absolute; top: 0;
                    left: 0px;">
                    <center>
                        <div id="divPopAlertContent" runat="server" class="table" style="background-color: White;
                            height: 120px; width: 238px; border: 5px solid #0CA6CA; border-top: 25px solid #0CA6CA;
                            margin-top: 200px; border-radius: 10px;">
                            <center>
                                <table>
                                    <tr>
                                        <td align="center">
                                            <asp:Label ID="lblAlertMsg" runat="server" Style="color: Red;" Font-Bold="True"
                                                Font-Size="Medium"></asp:Label>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td>
                                            <center>
                                                <asp:Button ID="btnPopAlertClose" runat="server" CssClass="textbox textbox1" Style="height: 28px;
                                                    width: 65px;" Text="Ok" OnClick="btnPopAlertClose_Click" />
                                            </center>
                                        </td>
                                    </tr>
                                </table>
                            </center>
                        </div>
                    </center>
                </div>
            </center>
        </ContentTemplate>
        <Triggers>
            <asp:PostBackTrigger ControlID="btnExcel1" />
            <asp:PostBackTrigger ControlID="btnprintmaster1" />
            <asp:PostBackTrigger ControlID="btnGo" />
        </Triggers>
    </asp:UpdatePanel>
</asp:Content>
