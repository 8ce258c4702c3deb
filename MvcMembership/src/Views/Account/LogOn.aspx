<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Entrar</h2>
    <form action="<%= Url.Action("LogOn") %>" method="post">
        <p>Usuário: <input name="userName" /></p>
        <p>Senha: <input name="password" type="password" /></p>
        <p><input type="submit" value="Entrar" /></p>
    </form>
    <p><%= Html.ActionLink("Cadastrar-se", "Register") %></p>
</asp:Content>
