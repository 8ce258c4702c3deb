<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Cadastrar-se</h2>
    <form action="<%= Url.Action("Register") %>" method="post">
        <p>Usuário: <input name="userName" /></p>
        <p>E-mail: <input name="email" /></p>
        <p>Senha (6 caracteres ou mais): <input name="password" type="password" /></p>
        <p><input type="submit" value="Cadastrar" /></p>
    </form>
    <p><%= Html.ActionLink("Entrar", "LogOn") %></p>
</asp:Content>
