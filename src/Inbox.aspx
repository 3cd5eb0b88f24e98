<%@ Page Title="Inbox" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Inbox.aspx.cs" Inherits="CloudForensics.Inbox" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Inbox</h1>
    <p><asp:LinkButton ID="btnInbox" runat="server" Text="Inbox" OnClick="btnInbox_Click" /> |
        <asp:LinkButton ID="btnSync" runat="server" Text="Sync" OnClick="btnSync_Click" /></p>
    <table>
        <tr><th>From</th><th>Subject</th><th>Date</th></tr>
        <asp:Repeater ID="rptMailbox" runat="server" OnItemCommand="rptMailbox_ItemCommand">
            <ItemTemplate>
                <tr><td><%# Server.HtmlEncode((string)Eval("EmailFrom")) %></td><td><%# Server.HtmlEncode((string)Eval("Subject")) %></td><td><%# Eval("EmailDate") %></td>
                    <td><asp:LinkButton ID="Open" runat="server" CommandName="Open" CommandArgument='<%# Eval("MailID") %>' Text="Open" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <h2>Mail</h2>
    <p>From: <asp:Label ID="lblFrom" runat="server" /></p>
    <p>Date: <asp:Label ID="lblDate" runat="server" /></p>
    <p>Subject: <asp:Label ID="lblSubject" runat="server" /></p>
    <p><asp:Label ID="lblBody" runat="server" /></p>
</asp:Content>
