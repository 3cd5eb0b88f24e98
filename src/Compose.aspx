<%@ Page Title="Compose" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Compose.aspx.cs" Inherits="CloudForensics.Compose" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Compose</h1>
    <asp:Literal ID="Alert" runat="server" />
    <p>To <asp:TextBox ID="txtEmailTo" runat="server" /></p>
    <p>Subject <asp:TextBox ID="txtSubject" runat="server" /></p>
    <p>Message <asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" /></p>
    <p>Attachment <asp:FileUpload ID="Attachment" runat="server" /></p>
    <asp:Button ID="btnSend" runat="server" Text="Send" OnClick="btnSend_Click" />
</asp:Content>
