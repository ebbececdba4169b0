<%@ Page Language="C#" CodeFile="admin-account-view.aspx.cs" Inherits="admin_Default" ValidateRequest="false" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit.HTMLEditor" TagPrefix="cc1" %>
<html>
<body>
<form id="form1" runat="server">
Name <asp:TextBox ID="TextBox1" runat="server"/><br/>
About <cc1:Editor ID="Editor4" runat="server"/><br/>
Schedule <cc1:Editor ID="Editor5" runat="server"/><br/>
Inclusions <cc1:Editor ID="Editor6" runat="server"/><br/>
Duration <cc1:Editor ID="Editor7" runat="server"/><br/>
Exclusions <cc1:Editor ID="Editor8" runat="server"/><br/>
Picture <asp:FileUpload ID="uppic" runat="server"/><br/>
<asp:Button ID="Button1" runat="server" Text="Submit" OnClick="Button1_Click"/>
<asp:Button ID="Button2" runat="server" Text="Clear" OnClick="Button2_Click"/>
<asp:DataList ID="DataList1" runat="server" DataKeyField="pid" DataSourceID="SqlDataSource1" OnEditCommand="DataList1_EditCommand" OnDeleteCommand="DataList1_DeleteCommand">
<ItemTemplate>
<%# Eval("pname") %> <img src='../pics/<%# Eval("pid") %><%# Eval("ppic") %>'/>
<asp:LinkButton runat="server" CommandName="edit" Text="Edit"/>
<asp:LinkButton runat="server" CommandName="delete" Text="Delete"/>
</ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:cn %>" ProviderName="Mono.Data.Sqlite" SelectCommand="select * from pac"/>
</form>
</body>
</html>
