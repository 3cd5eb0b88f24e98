<%@ Page Title="Analytics" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Analytics.aspx.cs" Inherits="CloudForensics.Analytics" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Forensic analysis</h1>
    <asp:Literal ID="Alert" runat="server" />
    <table>
        <tr><th>Log</th><th>Info</th><th>Started</th><th>Type</th><th>VM</th><th></th></tr>
        <asp:Repeater ID="rptHost" runat="server" OnItemCommand="rptHost_ItemCommand">
            <ItemTemplate>
                <tr><td><%# Eval("LOG_ID") %></td><td><%# Eval("LOG_INFO") %></td><td><%# Eval("LOG_START") %></td><td><%# Eval("LOG_TYPE") %></td><td><%# Eval("VMSerial") %></td>
                    <td><asp:LinkButton ID="Edit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("LOG_ID") %>' Text="Events" />
                        <asp:LinkButton ID="Download" runat="server" CommandName="Download" CommandArgument='<%# Eval("LOG_ID") %>' Text="Report" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <h2>Events</h2>
    <table>
        <tr><th>Machine</th><th>Source</th><th>Category</th><th>Entry type</th><th>Event ID</th><th>Message</th><th>Generated</th></tr>
        <asp:Repeater ID="rptLogs" runat="server" OnItemCommand="rptLogs_ItemCommand">
            <ItemTemplate>
                <tr><td><%# Eval("MachineName") %></td><td><%# Eval("Source") %></td><td><%# Eval("Category") %></td><td><%# Eval("EntryType") %></td>
                    <td><%# Eval("EventID") %></td><td><%# Eval("Message") %></td><td><%# Eval("TimeGenerated") %></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
