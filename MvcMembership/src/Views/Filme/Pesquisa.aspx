<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Pesquisar Filmes</h2>
    <form action="<%= Url.Action("LocacaoNome") %>" method="get">
        <p>Título: <input name="nome" /> <input type="submit" value="Pesquisar" /></p>
    </form>
</asp:Content>
