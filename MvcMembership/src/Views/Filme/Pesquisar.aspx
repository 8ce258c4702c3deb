<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Lista de Filmes</h2>
    <p>Total: <%= ViewData["totalUsers"] %></p>
    <table>
        <tr><th>Título</th><th>Diretor</th><th>Situação</th><th></th></tr>
        <% foreach (TB_DVD dvd in (List<TB_DVD>)ViewData["users"]) { %>
        <tr>
            <td><%= Html.ActionLink(dvd.DS_TITULO, "Locacao", new { id = dvd.CO_SEQ_DVD }) %></td>
            <td><%= Html.Encode(dvd.DS_DIRETOR) %></td>
            <td><%= dvd.FL_LOCADO ? "Emprestado" : "Disponível" %></td>
            <td><%= Html.ActionLink("Editar", "Editar", new { id = dvd.CO_SEQ_DVD }) %>
                <%= Html.ActionLink("Comentários", "Comentario", new { id = dvd.CO_SEQ_DVD }) %></td>
        </tr>
        <% } %>
    </table>
    <p><%= ViewData["pageLinks"] %></p>
</asp:Content>
