<%@ Page Title="Users" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Users.aspx.cs" Inherits="CloudForensics.Users" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Users</h1>
    <asp:Literal ID="Alert" runat="server" />
    <asp:HiddenField ID="hid" runat="server" />
    <p>Username (e-mail) <asp:TextBox ID="txtUserName" runat="server" /></p>
    <p>Full name <asp:TextBox ID="txtFullName" runat="server" /></p>
    <p>Password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p>Date of birth (MM/dd/yyyy) <asp:TextBox ID="txtDOB" runat="server" /></p>
    <p>Gender
        <asp:DropDownList ID="ddlGender" runat="server">
            <asp:ListItem>Male</asp:ListItem>
            <asp:ListItem>Female</asp:ListItem>
        </asp:DropDownList>
        Role
        <asp:DropDownList ID="ddlRole" runat="server">
            <asp:ListItem>User</asp:ListItem>
            <asp:ListItem>Admin</asp:ListItem>
        </asp:DropDownList></p>
    <p>Country <asp:DropDownList ID="ddlCountry" runat="server" /></p>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />

    <table>
        <tr><th>Username</th><th>Full name</th><th>Gender</th><th>Date of birth</th><th>Role</th><th>Country</th><th></th></tr>
        <asp:Repeater ID="rptHost" runat="server" OnItemCommand="rptHost_ItemCommand">
            <ItemTemplate>
                <tr><td><%# Eval("USERNAME") %></td><td><%# Eval("FULL_NAME") %></td><td><%# Eval("GENDER") %></td>
                    <td><%# Eval("DOB", "{0:MM/dd/yyyy}") %></td><td><%# Eval("ROLE") %></td><td><%# Eval("COUNTRY") %></td>
                    <td><asp:LinkButton ID="Edit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("USER_ID") %>' Text="Edit" />
                        <asp:LinkButton ID="Delete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("USER_ID") %>' Text="Delete" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
