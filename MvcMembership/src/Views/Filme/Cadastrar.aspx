<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Cadastrar Filme</h2>
    <form action="<%= Url.Action("ListaFilmeIMDB") %>" onsubmit="return buscarIMDB(this);">
        <p>Buscar no IMDb: <input name="titulo" /> <input type="submit" value="Buscar" /></p>
    </form>
    <ul id="listaIMDB"></ul>
    <form action="<%= Url.Action("Cadastra") %>" method="post" onsubmit="return enviar(this, 'mensagem');">
        <input type="hidden" name="coUsuario" value="<%= Membership.GetUser().ProviderUserKey %>" />
        <p>Título: <input name="titulo" id="titulo" /></p>
        <p>Ator principal: <input name="ator" id="ator" /></p>
        <p>Diretor: <input name="diretor" id="diretor" /></p>
        <p>Duração (horas): <input name="duracao" id="duracao" /></p>
        <p>Nota (1 a 5): <input name="nota" /></p>
        <p>Tipo: <%= Html.DropDownList("tipo", (SelectList)ViewData["Tipo"]) %></p>
        <p>Gênero: <%= Html.DropDownList("genero", (SelectList)ViewData["Genero"]) %></p>
        <p>Sinopse: <textarea name="sinopse" id="sinopse" rows="4" cols="60"></textarea></p>
        <p>Trailer (endereço): <input name="urlTrailer" /></p>
        <p><input type="submit" value="Cadastrar" /></p>
    </form>
    <div id="mensagem"></div>
    <script type="text/javascript">
        function buscarIMDB(form) {
            postar(form.action, "titulo=" + encodeURIComponent(form.titulo.value), function (texto) {
                var lista = document.getElementById("listaIMDB");
                lista.innerHTML = "";
                (texto ? JSON.parse(texto) : []).forEach(function (link) {
                    var a = document.createElement("a");
                    a.href = "#";
                    a.textContent = link.Title;
                    a.onclick = function () { escolherIMDB(link.URL); return false; };
                    lista.appendChild(document.createElement("li")).appendChild(a);
                });
            });
            return false;
        }
        function escolherIMDB(url) {
            postar("<%= Url.Action("GetInfoFilmeIMDB") %>", "urlFilme=" + encodeURIComponent(url), function (texto) {
                if (!texto) return;
                var filme = JSON.parse(texto);
                document.getElementById("titulo").value = filme.Title;
                document.getElementById("ator").value = filme.Actors.length ? filme.Actors[0] : "";
                document.getElementById("diretor").value = filme.Director;
                document.getElementById("duracao").value = (filme.Runtime / 60).toFixed(2);
                document.getElementById("sinopse").value = filme.Plot;
            });
        }
    </script>
</asp:Content>
