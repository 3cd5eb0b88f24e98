<%@ Page Title="Virtual machines" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="VMs.aspx.cs" Inherits="CloudForensics.VMs" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Virtual machines</h1>
    <asp:Literal ID="Alert" runat="server" />
    <asp:HiddenField ID="hid" runat="server" />
    <p>Host <asp:DropDownList ID="ddlVMSerial" runat="server" /></p>
    <p>Operating system
        <asp:DropDownList ID="ddlOS" runat="server">
            <asp:ListItem>Windows 10</asp:ListItem>
            <asp:ListItem>Windows Server 2019</asp:ListItem>
            <asp:ListItem>Ubuntu 22.04</asp:ListItem>
            <asp:ListItem>CentOS 8</asp:ListItem>
            <asp:ListItem>Debian 12</asp:ListItem>
        </asp:DropDownList></p>
    <p>Processor <asp:TextBox ID="txtProcessor" runat="server" /></p>
    <p>Cores <asp:TextBox ID="txtCore" runat="server" /></p>
    <p>RAM (GB) <asp:TextBox ID="txtRam" runat="server" /></p>
    <p>Storage (GB) <asp:TextBox ID="txtStorage" runat="server" /></p>
    <p>Serial <asp:TextBox ID="txtSerial" runat="server" /></p>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />

    <table>
        <tr><th>ID</th><th>Serial</th><th>OS</th><th>Processor</th><th>Cores</th><th>RAM</th><th>Storage</th><th>Host</th><th>Country</th><th></th></tr>
        <asp:Repeater ID="rptHost" runat="server" OnItemCommand="rptHost_ItemCommand">
            <ItemTemplate>
                <tr><td><%# Eval("MACHINEID") %></td><td><%# Eval("VMSerial") %></td><td><%# Eval("OS") %></td><td><%# Eval("CPU") %></td>
                    <td><%# Eval("CORE") %></td><td><%# Eval("RAM") %></td><td><%# Eval("STORAGE") %></td><td><%# Eval("SYSTEM") %></td><td><%# Eval("COUNTRY") %></td>
                    <td><asp:LinkButton ID="Edit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("MACHINEID") %>' Text="Edit" />
                        <asp:LinkButton ID="Delete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("MACHINEID") %>' Text="Delete" /></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
</asp:Content>
