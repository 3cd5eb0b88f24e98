<%@ Page Title="Cyber incidents" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Incidents.aspx.cs" Inherits="CloudForensics.Incidents" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Cyber incidents</h1>
    <asp:Literal ID="Alert" runat="server" />
    <asp:HiddenField ID="hid" runat="server" />
    <p>Host <asp:DropDownList ID="ddlHost" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dllHost_SelectedIndexChanged" />
        VM <asp:DropDownList ID="ddlVM" runat="server" /></p>
    <p>Attack type
        <asp:DropDownList ID="ddlAttackTypes" runat="server">
            <asp:ListItem>Malware</asp:ListItem>
            <asp:ListItem>Phishing</asp:ListItem>
            <asp:ListItem>Ransomware</asp:ListItem>
            <asp:ListItem>Denial of Service</asp:ListItem>
            <asp:ListItem>Unauthorized Access</asp:ListItem>
        </asp:DropDownList>
        Frequency
        <asp:DropDownList ID="ddlFrequncy" runat="server">
            <asp:ListItem>Once</asp:ListItem>
            <asp:ListItem>Daily</asp:ListItem>
            <asp:ListItem>Weekly</asp:ListItem>
            <asp:ListItem>Monthly</asp:ListItem>
        </asp:DropDownList></p>
    <p>Report date (MM/dd/yyyy) <asp:TextBox ID="txtReportDate" runat="server" /></p>
    <p>Detected <asp:TextBox ID="txtDetectTime" runat="server" /> Started <asp:TextBox ID="txtStartTime" runat="server" />
        Ended <asp:TextBox ID="txtEndTime" runat="server" /></p>
    <p>Description <asp:TextBox ID="txtDescp" runat="server" TextMode="MultiLine" /></p>
    <p>Assessment <asp:TextBox ID="txtAssessment" runat="server" /></p>
    <p>Attack patterns and vectors <asp:TextBox ID="txtAttackPatternsVectors" runat="server" /></p>
    <p>Patches and fixes <asp:TextBox ID="txtPatchesAndFixes" runat="server" /></p>
    <p>Vulnerability <asp:TextBox ID="txtvulnerability" runat="server" /></p>
    <p>Actor <asp:TextBox ID="txtActor" runat="server" /> Indicator <asp:TextBox ID="txtIndticator" runat="server" /></p>
    <p>Evidence <asp:FileUpload ID="FileUpload" runat="server" /></p>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />

    <table>
        <tr><th>ID</th><th>Attack type</th><th>Description</th><th>Reported</th><th>Host</th><th>VM</th><th>Evidence</th><th></th></tr>
        <asp:Repeater ID="rptHost" runat="server" OnItemCommand="rptHost_ItemCommand">
            <ItemTemplate>
                <tr><td><%# Eval("IncidentID") %></td><td><%# Eval("AttackType") %></td><td><%# Eval("Description") %></td>
                    <td><%# Eval("ReportTime", "{0:MM/dd/yyyy}") %></td><td><%# Eval("SYSTEM") %></td><td><%# Eval("VMSerial") %></td>
                    <td><%# string.IsNullOrEmpty((string)Eval("Source")) ? "" : "<a href='" + Eval("Source") + "'>Evidence</a>" %></td>
                    <td><asp:LinkButton ID="Edit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("IncidentID") %>' Text="Edit" />
                        <asp:LinkButton ID="Delete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("IncidentID") %>' Text="Delete" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
