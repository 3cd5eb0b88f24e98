<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CloudForensics.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cloud Forensics - Login</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Sign In</h1>
        <asp:Label ID="lblMessage" runat="server" Visible="false" ForeColor="#ff6060" />
        <p>Email <asp:TextBox ID="txtUsername" runat="server" /></p>
        <p>Password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="Sign In" OnClick="btnLogin_Click" />
        <p><a href="Forgot-password">Forgot password?</a> | <a href="Registration">Sign up</a></p>
    </form>
</body>
</html>
