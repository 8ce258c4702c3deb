<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Meus empréstimos</h2>
    <p>Total: <%= ViewData["totalUsers"] %></p>
    <% List<LocacaoTOB> locacoes = (List<LocacaoTOB>)Model; %>
    <% if (locacoes != null) { %>
    <table>
        <tr><th>Filme</th><th>Data</th><th>Situação</th><th></th></tr>
        <% foreach (LocacaoTOB l in locacoes) { %>
        <tr>
            <td><%= Html.Encode(l.DS_TITULO) %></td>
            <td><%= l.DT_LOCACAO %></td>
            <td><%= (Enumeracao.SituacaoLocacao)l.ST_LOCACAO %></td>
            <td>
                <% if (l.ST_LOCACAO == (int)Enumeracao.SituacaoLocacao.Aceito) { %>
                <a href="<%= Url.Action("Devolver", new { id = l.CO_DVD }) %>?coLocacao=<%= l.CO_SEQ_LOCACAO %>">Devolver</a>
                <% } else { %>
                <a href="<%= Url.Action("Cancelar", new { id = l.CO_DVD }) %>?coLocacao=<%= l.CO_SEQ_LOCACAO %>">Cancelar</a>
                <% } %>
            </td>
        </tr>
        <% } %>
    </table>
    <% } %>
</asp:Content>
