<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Classificar o empréstimo de <%= Html.Encode(ViewData["Titulo"]) %></h2>
    <form action="<%= Url.Action("Classifica") %>" method="post" onsubmit="return enviar(this, 'mensagem');">
        <input type="hidden" name="id" value="<%= Html.Encode(ViewData["Id"]) %>" />
        <input type="hidden" name="coUsuario" value="<%= Membership.GetUser().ProviderUserKey %>" />
        <input type="hidden" name="coLocacao" value="<%= ViewData["CoLocacao"] %>" />
        <p><label><input type="radio" name="tipo" value="1" checked="checked" /> Positiva</label>
           <label><input type="radio" name="tipo" value="0" /> Negativa</label></p>
        <p>Comentário: <input name="comentario" size="60" maxlength="200" /></p>
        <p><input type="submit" value="Classificar" /></p>
    </form>
    <div id="mensagem"></div>
</asp:Content>
