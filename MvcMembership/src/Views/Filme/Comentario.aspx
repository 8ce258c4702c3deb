<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="MvcMembership.Views.Filme.Comentario" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Comentários</h2>
    <p>Total: <%= ViewData["totalUsers"] %></p>
    <% List<TB_COMENTARIO> comentarios = (List<TB_COMENTARIO>)ViewData["users"]; %>
    <% if (comentarios != null) foreach (TB_COMENTARIO c in comentarios) { %>
    <p><b><%= Html.Encode(Membership.GetUser(new Guid(c.CO_USUARIO)).UserName) %></b> (<%= c.DT_CADASTRO %>): <%= Html.Encode(c.DS_COMENTARIO) %></p>
    <% } %>
    <p><%= ViewData["pageLinks"] %></p>
</asp:Content>
