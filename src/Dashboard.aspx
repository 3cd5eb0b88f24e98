<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Dashboard.aspx.cs" Inherits="CloudForensics.Dashboard" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Dashboard</h1>
    <p>Members: <asp:Label ID="lblMemebers" runat="server" /> | Alerts: <asp:Label ID="lblAlerts" runat="server" /> |
        Hosts: <asp:Label ID="lblHost" runat="server" /> | Incidents: <asp:Label ID="lblIncident" runat="server" /></p>

    <h2>Storage</h2>
    <p>Used: <asp:Label ID="lblStorageDetails" runat="server" /> | Total: <asp:Label ID="lblSystemStorage" runat="server" /> |
        Free: <asp:Label ID="lblFreeStorage" runat="server" /></p>
    <div class="progress"><asp:Literal ID="ltrStorage" runat="server" /></div>
    <p><asp:Label ID="lblSystemLastUpdate" runat="server" /></p>

    <h2>Host</h2>
    <p>CPU: <asp:Label ID="lblCPU" runat="server" /> | Cores: <asp:Label ID="lblCpuCore" runat="server" /> |
        RAM: <asp:Label ID="lblRam" runat="server" /> | <asp:Label ID="lblCPUUpdatedOn" runat="server" /></p>
    <p>CPU usage: <%= GetCPUUseage() %></p>
    <p>Memory usage: <%= GetMemoryUseage() %></p>
    <p>Usage times: <%= GetCategoryUseage() %></p>

    <h2>Virtual machines</h2>
    <table>
        <tr><th></th><th>OS</th><th>CPU</th><th>RAM</th><th>Storage</th><th>Host</th><th>Country</th><th>Last update</th></tr>
        <asp:Repeater ID="rptMachines" runat="server">
            <ItemTemplate>
                <tr><td><%# GetUrl(Eval("ICON")) %></td><td><%# Eval("OS") %></td><td><%# Eval("CPU") %></td><td><%# Eval("RAM") %></td>
                    <td><%# Eval("STORAGE") %></td><td><%# Eval("SYSTEM") %></td><td><%# Eval("COUNTRY") %></td><td><%# Eval("LAST_UPDATED") %></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p>VM locations: <%= GetVMsLocation() %></p>

    <h2>Activity log</h2>
    <table>
        <tr><th>Log</th><th>Type</th><th>Start</th><th>VM</th></tr>
        <asp:Repeater ID="rptActivityLog" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("LOG_INFO") %></td><td><%# Eval("LOG_TYPE") %></td><td><%# Eval("LOG_START") %></td><td><%# Eval("VMSerial") %></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>

    <h2>VMs by country</h2>
    <table>
        <asp:Repeater ID="rptVmAna" runat="server">
            <ItemTemplate>
                <tr><td><%# GetOpacity() %></td><td><%# Eval("Country") %></td><td><%# Eval("VMs") %> VMs</td><td><%# Eval("Percenrage") %>%</td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>

    <h2>VMs by OS</h2>
    <table>
        <asp:Repeater ID="rptOSAna" runat="server">
            <ItemTemplate>
                <tr><td><%# GetOpacity() %></td><td><%# Eval("OS") %></td><td><%# Eval("VMs") %> VMs</td><td><%# Eval("Percenrage") %>%</td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <p>OS shares: <%= GetDataOS() %></p>
</asp:Content>
