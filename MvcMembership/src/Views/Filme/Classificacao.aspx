<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Classificações de <%= Html.Encode(Membership.GetUser(new Guid((string)ViewData["Id"])).UserName) %></h2>
    <p>Total: <%= ViewData["totalUsers"] %> | Positivas: <%= ViewData["Positiva"] %>% | Negativas: <%= ViewData["Negativa"] %>%</p>
    <% List<TB_CLASSIFICACAO> classificacoes = (List<TB_CLASSIFICACAO>)ViewData["users"]; %>
    <% if (classificacoes != null) foreach (TB_CLASSIFICACAO c in classificacoes) { %>
    <p><b><%= c.TP_CLASSIFICACAO ? "Positiva" : "Negativa" %></b> (<%= c.DT_CADASTRO.ToShortDateString() %>): <%= Html.Encode(c.DS_COMENTARIO) %></p>
    <% } %>
    <p><%= ViewData["pageLinks"] %></p>
</asp:Content>
