<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Filme(s) Solicitado(s)</h2>
    <p>Total: <%= ViewData["totalUsers"] %></p>
    <% List<LocacaoTOB> locacoes = (List<LocacaoTOB>)ViewData["users"]; %>
    <% if (locacoes != null) { %>
    <table>
        <tr><th>Filme</th><th>Solicitante</th><th>Data</th><th>Situação</th><th></th></tr>
        <% foreach (LocacaoTOB l in locacoes) { %>
        <% string solicitante = Membership.GetUser(new Guid(l.CO_USUARIO)).UserName; %>
        <tr>
            <td><%= Html.Encode(l.DS_TITULO) %></td>
            <td><%= Html.ActionLink(solicitante, "Classificacao", new { id = l.CO_USUARIO }) %></td>
            <td><%= l.DT_LOCACAO %></td>
            <td><%= (Enumeracao.SituacaoLocacao)l.ST_LOCACAO %></td>
            <td>
                <% if (l.ST_LOCACAO == (int)Enumeracao.SituacaoLocacao.Solicitado) { %>
                <a href="<%= Url.Action("Aprovar", new { id = l.CO_DVD }) %>?coLocacao=<%= l.CO_SEQ_LOCACAO %>">Aprovar</a>
                <a href="<%= Url.Action("NaoAprovar", new { id = l.CO_DVD }) %>?coLocacao=<%= l.CO_SEQ_LOCACAO %>">Não aprovar</a>
                <% } else if (l.ST_LOCACAO == (int)Enumeracao.SituacaoLocacao.Devolvido && !l.ST_QUALIFICADO) { %>
                <%= Html.ActionLink("Classificar " + solicitante, "Classificar", new { id = l.CO_USUARIO, coLocacao = l.CO_SEQ_LOCACAO, titulo = l.DS_TITULO }) %>
                <% } %>
            </td>
        </tr>
        <% } %>
    </table>
    <% } %>
    <p><%= ViewData["pageLinks"] %></p>
</asp:Content>
