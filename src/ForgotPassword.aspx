<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ForgotPassword.aspx.cs" Inherits="CloudForensics.ForgotPassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Cloud Forensics - Forgot password</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Forgot password</h1>
        <asp:Label ID="lblAlert" runat="server" Visible="false" />
        <p>Email <asp:TextBox ID="txtUsername" runat="server" />
            <asp:Button ID="btnGetOTP" runat="server" Text="Send OTP" OnClick="btnOtp_Click" /></p>
        <p>OTP <asp:TextBox ID="txtOTP" runat="server" /></p>
        <p>New password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnReset" runat="server" Text="Reset password" OnClick="btnReset_Click" />
        <p><a href="Login">Sign in</a></p>
    </form>
</body>
</html>
