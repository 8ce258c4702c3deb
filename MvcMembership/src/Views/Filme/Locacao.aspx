<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2><%= Html.Encode(ViewData["Titulo"]) %></h2>
    <p>Ator principal: <%= Html.Encode(ViewData["Ator"]) %></p>
    <p>Diretor: <%= Html.Encode(ViewData["Diretor"]) %></p>
    <p>Duração: <%= ViewData["Duracao"] %> | Nota: <%= ViewData["Nota"] %> | Tipo: <%= Html.Encode(ViewData["Tipo"]) %></p>
    <p>Sinopse: <%= Html.Encode(ViewData["Sinopse"]) %></p>
    <div><%= ViewData["YouTube"] %></div>
    <form action="<%= Url.Action("Locar") %>" method="post" onsubmit="return enviar(this, 'mensagem');">
        <input type="hidden" name="id" value="<%= ViewData["Id"] %>" />
        <input type="hidden" name="coUsuario" value="<%= Membership.GetUser().ProviderUserKey %>" />
        <input type="hidden" name="situacao" value="<%= ViewData["Situacao"] %>" />
        <p><input type="submit" value="<%= ViewData["TextoSubmit"] %>" /></p>
    </form>
    <div id="mensagem"></div>
    <p><%= Html.ActionLink("Comentários", "Comentario", new { id = ViewData["Id"] }) %></p>
</asp:Content>
