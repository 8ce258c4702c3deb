<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Devolver <%= Html.Encode(ViewData["Titulo"]) %></h2>
    <p>Ator principal: <%= Html.Encode(ViewData["Ator"]) %> | Diretor: <%= Html.Encode(ViewData["Diretor"]) %></p>
    <form action="<%= Url.Action("Devolve") %>" method="post">
        <input type="hidden" name="id" value="<%= ViewData["Id"] %>" />
        <input type="hidden" name="coUsuario" value="<%= Membership.GetUser().ProviderUserKey %>" />
        <input type="hidden" name="notaAtual" value="<%= ViewData["Nota"] %>" />
        <input type="hidden" name="coLocacao" value="<%= ViewData["CoLocacao"] %>" />
        <input type="hidden" name="quantidade" value="<%= ViewData["Quantidade"] %>" />
        <p>Nota: <select name="nota"><option>1</option><option>2</option><option selected="selected">3</option><option>4</option><option>5</option></select></p>
        <p>Comentário: <input name="comentario" size="60" maxlength="100" /></p>
        <p><input type="submit" value="Devolver" /></p>
    </form>
</asp:Content>
