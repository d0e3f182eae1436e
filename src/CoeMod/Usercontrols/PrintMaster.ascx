<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PrintMaster.ascx.cs" Inherits="Usercontrols_PrintMaster" %>
<div id="divPrintView" class="printview">
    <h3><asp:Label ID="lblHeading" runat="server"></asp:Label></h3>
    <asp:Literal ID="litGrid" runat="server"></asp:Literal>
    <script type="text/javascript">window.onload = function () { window.print(); };</script>
</div>
