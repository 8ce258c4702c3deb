<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Editar Filme</h2>
    <form action="<%= Url.Action("Edit") %>" method="post" onsubmit="return enviar(this, 'mensagem');">
        <input type="hidden" name="id" value="<%= ViewData["Id"] %>" />
        <p>Título: <input name="titulo" value="<%= Html.Encode(ViewData["Titulo"]) %>" /></p>
        <p>Ator principal: <input name="ator" value="<%= Html.Encode(ViewData["Ator"]) %>" /></p>
        <p>Diretor: <input name="diretor" value="<%= Html.Encode(ViewData["Diretor"]) %>" /></p>
        <p>Duração (horas): <input name="duracao" value="<%= ViewData["Duracao"] %>" /></p>
        <p>Nota (1 a 5): <input name="nota" value="<%= ViewData["Nota"] %>" /></p>
        <p>Tipo: <%= Html.DropDownList("ddlTipo", (SelectList)ViewData["Tipo"]) %></p>
        <p>Gênero: <%= Html.DropDownList("ddlgenero", (SelectList)ViewData["Genero"]) %></p>
        <p>Sinopse: <textarea name="sinopse" rows="4" cols="60"><%= Html.Encode(ViewData["Sinopse"]) %></textarea></p>
        <p>Trailer (endereço): <input name="urlTraler" value="<%= Html.Encode(ViewData["UrlTraler"]) %>" /></p>
        <p><input type="submit" value="Alterar" /></p>
    </form>
    <div id="mensagem"></div>
</asp:Content>
