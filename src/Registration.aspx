<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Registration.aspx.cs" Inherits="CloudForensics.Registration" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cloud Forensics - Sign Up</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Sign Up</h1>
        <asp:Label ID="lblMessage" runat="server" Visible="false" />
        <p>Name <asp:TextBox ID="txtName" runat="server" /></p>
        <p>Email <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p>Password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <p>Confirm password <asp:TextBox ID="txtConfirmPassw" runat="server" TextMode="Password" /></p>
        <p>Country <asp:DropDownList ID="ddlCountries" runat="server" /></p>
        <p>Gender
            <asp:DropDownList ID="ddlGender" runat="server">
                <asp:ListItem>Male</asp:ListItem>
                <asp:ListItem>Female</asp:ListItem>
            </asp:DropDownList></p>
        <p>Date of birth (MM/dd/yyyy) <asp:TextBox ID="txtDOB" runat="server" /></p>
        <p><input type="checkbox" id="cboxRead" runat="server" /> I have read the terms of service</p>
        <asp:Button ID="btnRegistration" runat="server" Text="Sign Up" OnClick="btnRegistration_Click" />
        <p><a href="Login">Sign in</a></p>
    </form>
</body>
</html>
