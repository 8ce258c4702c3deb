/*
 * Drives FilmeController's actions through ControladorDeTeste. Filme(user) gives a controller
 * acting for that signed-in member, with an optional query string. Each test then checks the
 * ViewData, the returned message or redirect, and the rows read back through the BLL classes.
 * Several tests post a user key other than the signed-in one, to show that the controller goes by
 * who is signed in. Others show that an action by someone who is neither the owner nor the
 * requester changes nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using IMDBDLL;
using Locadora.BLL;
using Locadora.TOB;
using MvcMembership.Controllers;
using Xunit;

namespace Locadora.Tests
{
    public class FilmeControllerTestes : ControladorDeTeste
    {
        private readonly UsuarioTOB dono;
        private readonly UsuarioTOB membro;

        /// <summary>
        /// xUnit builds a fresh instance for each test, so each test gets its own dono and membro
        /// from Membro.
        /// </summary>
        public FilmeControllerTestes()
        {
            dono = Membro("dono");
            membro = Membro("membro");
        }

        /// <summary>
        /// This is a plain cast: a missing key gives null for a reference type and throws for a
        /// value type, and a wrong type throws InvalidCastException.
        /// </summary>
        private static T Dados<T>(Controller controlador, string chave)
        {
            return (T)controlador.ViewData[chave];
        }

        /// <summary>
        /// Requests the disc through the controller as membro (situação 0 asks, 5 reserves, as
        /// Locar_solicita_ou_reserva shows). It returns the disc's last rental, which is the one
        /// just made.
        /// </summary>
        private TB_LOCACAO Emprestar(TB_DVD dvd)
        {
            Filme(membro).Locar(dvd.CO_SEQ_DVD, membro.CO_USUARIO, 0);
            return LocacaoBLL.ListarByDvd(dvd.CO_SEQ_DVD).Last();
        }

        [Fact]
        public void Pesquisa_mostra_a_busca()
        {
            FilmeController c = Filme(membro);
            Assert.IsType<ViewResult>(c.Pesquisa());
            Assert.Equal("Pesquisar Filmes", c.ViewData["Title"]);
        }

        [Fact]
        public void Pesquisar_pagina_os_dvds()
        {
            FilmeController umaPagina = Filme(membro);
            umaPagina.Pesquisar();
            // With no discs there is nothing to page, so the links are empty.
            Assert.Equal("", umaPagina.ViewData["pageLinks"]);

            for (int i = 1; i <= 12; i++)
                NovoDvd(dono, "Filme " + i);

            // Twelve discs at ten a page leave Filme 11 and 12 on page 2. Since that page is the
            // last, it gets a link back (&lt;&lt;) but none forward.
            FilmeController c = Filme(membro, "pagina=2");
            Assert.IsType<ViewResult>(c.Pesquisar());

            Assert.Equal(12, c.ViewData["totalUsers"]);
            Assert.Equal(new[] { "Filme 11", "Filme 12" }, Dados<List<TB_DVD>>(c, "users").Select(d => d.DS_TITULO));
            string links = Dados<string>(c, "pageLinks");
            Assert.Contains("<a href=\"/Filme/Pesquisar/?pagina=1\">&lt;&lt;</a>", links);
            Assert.Contains("<strong>2</strong>", links);
            Assert.DoesNotContain("&gt;&gt;", links);
        }

        [Fact]
        public void Editar_preenche_o_formulario()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");

            FilmeController c = Filme(dono);
            c.Editar(dvd.CO_SEQ_DVD);

            Assert.Equal("Se7en", c.ViewData["Titulo"]);
            // Tipo is preselected from the disc's type, and Genero offers all 18 genres.
            Assert.Equal("1", Dados<SelectList>(c, "Tipo").SelectedValue);
            Assert.Equal(18, Dados<SelectList>(c, "Genero").Count());
        }

        [Fact]
        public void Edit_altera_o_dvd_e_exige_os_campos()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");

            // Each failing call names the bad fields, each ending in ';'. The rating text is
            // HTML-encoded, so '5 & meio' comes back with &amp;.
            Assert.Contains("Título;", Filme(dono).Edit(dvd.CO_SEQ_DVD, "", "", "", "2.07", "4", "1", "15", "s", "u"));
            Assert.Contains("Nota 5 &amp; meio fora do intervalo;", Filme(dono).Edit(dvd.CO_SEQ_DVD, "Seven", "", "", "2.07", "5 & meio", "1", "15", "s", "u"));
            // membro is not the owner, so the call is refused and the title read back is
            // unchanged.
            Assert.Equal("Somente o proprietário pode alterar o filme.", Filme(membro).Edit(dvd.CO_SEQ_DVD, "Outro", "", "", "2.07", "4", "1", "15", "s", "u"));
            Assert.Equal("Se7en", DvdBLL.Listar(dvd.CO_SEQ_DVD).DS_TITULO);
            // Duration may use a comma: '2,07' is stored as 2.07. Type and genre are stored as the
            // numbers posted.
            Assert.Equal("Alterado com sucesso!", Filme(dono).Edit(dvd.CO_SEQ_DVD, "Seven", "Brad Pitt", "David Fincher", "2,07", "4", "2", "15", "Dois detetives", "http://www.youtube.com/watch?v=abc"));

            TB_DVD alterado = DvdBLL.Listar(dvd.CO_SEQ_DVD);
            Assert.Equal("Seven", alterado.DS_TITULO);
            Assert.Equal(2.07m, alterado.NU_DURACAO);
            Assert.Equal(2m, alterado.CO_TIPO_DVD);
            Assert.Equal(15, alterado.CO_GENERO);
        }

        [Fact]
        public void Cadastrar_oferece_tipos_e_generos()
        {
            FilmeController c = Filme(dono);
            c.Cadastrar();

            // Only two disc types are offered, and Western is the last genre.
            Assert.Equal(new[] { "DVD", "Blu-ray" }, Dados<SelectList>(c, "Tipo").Select(i => i.Text));
            Assert.Equal("Western", Dados<SelectList>(c, "Genero").Last().Text);
        }

        [Fact]
        public void Cadastra_grava_o_dvd_do_membro_e_exige_os_campos()
        {
            // An empty user key fails validation, even though, as shown below, the posted key does
            // not choose the owner. Failing calls write nothing, so the total stays 0.
            Assert.Contains("Usuário;", Filme(dono).Cadastra("", "The Matrix", "", "", "2,16", "5", "2", "9", "", null));
            Assert.Contains("Nota 5 &amp; meio fora do intervalo;", Filme(dono).Cadastra(dono.CO_USUARIO, "The Matrix", "", "", "2,16", "5 & meio", "2", "9", "", null));
            Assert.Equal(0, DvdBLL.GetTotalDvds());

            Assert.Equal("Cadastrado com sucesso!", Filme(dono).Cadastra(dono.CO_USUARIO, "The Matrix", "Keanu Reeves", "Lana Wachowski", "2,16", "5", "2", "9", "Um hacker", null));

            TB_DVD dvd = DvdBLL.Listar("The Matrix");
            Assert.Equal(dono.CO_USUARIO, dvd.CO_PROPRIETARIO);
            Assert.Equal(2.16m, dvd.NU_DURACAO);
            // A new disc starts with a count of 1, not rented, and with a null trailer when none
            // is posted.
            Assert.Equal(1, dvd.NU_QUANTIDADE);
            Assert.False(dvd.FL_LOCADO);
            Assert.Null(dvd.DS_URL_TRAILER);

            // The disc is the signed-in member's, whatever key the page posts.
            Filme(membro).Cadastra(dono.CO_USUARIO, "Alien", "", "", "1,57", "4", "1", "1", "", null);
            Assert.Equal(membro.CO_USUARIO, DvdBLL.Listar("Alien").CO_PROPRIETARIO);
        }

        [Fact]
        public void Locacao_oferece_solicitar_ou_reservar()
        {
            TB_DVD dvd = NovoDvd(dono, "Cidade de Deus");
            // Update with only key, title, type and trailer sets the watch address, which the page
            // turns into the /v/ player URL.
            new DvdBLL(new TB_DVD { CO_SEQ_DVD = dvd.CO_SEQ_DVD, DS_TITULO = "Cidade de Deus", CO_TIPO_DVD = 1, DS_URL_TRAILER = "http://www.youtube.com/watch?v=ioUE_5wpg_E" }).Update();

            FilmeController livre = Filme(membro);
            livre.Locacao(dvd.CO_SEQ_DVD.ToString());
            Assert.Equal("Solicitar", livre.ViewData["TextoSubmit"]);
            Assert.Equal(0, livre.ViewData["Situacao"]);
            Assert.Equal("DVD", livre.ViewData["Tipo"]);
            Assert.Contains("http://www.youtube.com/v/ioUE_5wpg_E", Dados<string>(livre, "YouTube"));

            Emprestar(dvd);
            FilmeController locado = Filme(Membro("outro"));
            locado.Locacao(dvd.CO_SEQ_DVD.ToString());
            Assert.Equal("Reservar", locado.ViewData["TextoSubmit"]);
            // Situacao 0 with Solicitar for a free disc and 5 with Reservar for a rented one are
            // the same codes that Locar takes.
            Assert.Equal(5, locado.ViewData["Situacao"]);

            // A null id redirects to the search.
            Assert.Equal("Pesquisar", Assert.IsType<RedirectToRouteResult>(Filme(membro).Locacao(null)).RouteValues["action"]);
        }

        [Fact]
        public void LocacaoNome_leva_ao_dvd_e_exige_o_nome()
        {
            TB_DVD dvd = NovoDvd(dono, "The Green Mile");

            // The disc id travels inside the action name, as Locacao/{id}, not as a separate route
            // value. An empty name falls back to the search.
            Assert.Equal("Locacao/" + dvd.CO_SEQ_DVD, Assert.IsType<RedirectToRouteResult>(Filme(membro).LocacaoNome("The Green Mile")).RouteValues["action"]);
            Assert.Equal("Pesquisar", Assert.IsType<RedirectToRouteResult>(Filme(membro).LocacaoNome("")).RouteValues["action"]);
        }

        [Fact]
        public void Locar_solicita_ou_reserva()
        {
            TB_DVD dvd = NovoDvd(dono, "The Godfather");
            UsuarioTOB outro = Membro("outro");

            Assert.Equal("Sua solicitação de empréstimo foi enviada com sucesso!", Filme(membro).Locar(dvd.CO_SEQ_DVD, membro.CO_USUARIO, 0));
            // outro posts membro's key: the reservation is still outro's.
            Filme(outro).Locar(dvd.CO_SEQ_DVD, membro.CO_USUARIO, 5);

            // The request leaves the disc rented, which is why outro's 5 becomes a reservation.
            Assert.True(DvdBLL.Listar(dvd.CO_SEQ_DVD).FL_LOCADO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.ListarByUsuario(membro.CO_USUARIO).Single().ST_LOCACAO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Reserva, LocacaoBLL.ListarByUsuario(outro.CO_USUARIO).Single().ST_LOCACAO);
        }

        [Fact]
        public void Devolucao_lista_os_emprestimos_correntes_do_membro()
        {
            // With no loans the model is null, not an empty list, matching the null lists of
            // LocacaoBLL.
            Assert.Null(Assert.IsType<ViewResult>(Filme(membro).Devolucao()).Model);
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);

            FilmeController c = Filme(membro);
            // The model is a list of LocacaoTOB joining each rental with its disc title.
            LocacaoTOB corrente = Assert.IsType<List<LocacaoTOB>>(((ViewResult)c.Devolucao()).Model).Single();

            Assert.Equal("Se7en", corrente.DS_TITULO);
            Assert.Equal(locacao.CO_SEQ_LOCACAO, corrente.CO_SEQ_LOCACAO);
            Assert.Equal(1, c.ViewData["totalUsers"]);
        }

        [Fact]
        public void Devolver_mostra_nota_e_quantidade()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);

            FilmeController c = Filme(membro);
            c.Devolver(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO);

            // 3 and 1 are the rating and count a new disc starts with, as read back after the
            // failed return in the next test.
            Assert.Equal(3, c.ViewData["Nota"]);
            Assert.Equal(1, c.ViewData["Quantidade"]);
            Assert.Equal(locacao.CO_SEQ_LOCACAO, c.ViewData["CoLocacao"]);
        }

        [Fact]
        public void Devolve_recalcula_a_nota_e_volta_ao_formulario_no_erro()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);
            TB_LOCACAO outra = Emprestar(NovoDvd(dono, "Outro"));

            // The rental is another disc's: the return fails after the disc is written, and nothing stays.
            RedirectToRouteResult erro = Assert.IsType<RedirectToRouteResult>(Filme(membro).Devolve(dvd.CO_SEQ_DVD, "Tenso", "5", membro.CO_USUARIO, "3", outra.CO_SEQ_LOCACAO, 1));
            // On failure the redirect goes back to Devolver with the disc id and the posted rental
            // key, so the form can be shown again.
            Assert.Equal("Devolver", erro.RouteValues["action"]);
            Assert.Equal(dvd.CO_SEQ_DVD, erro.RouteValues["id"]);
            Assert.Equal(outra.CO_SEQ_LOCACAO, erro.RouteValues["coLocacao"]);
            TB_DVD intacto = DvdBLL.Listar(dvd.CO_SEQ_DVD);
            Assert.Equal(3, intacto.NU_NOTA);
            Assert.Equal(1, intacto.NU_QUANTIDADE);
            Assert.True(intacto.FL_LOCADO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);

            // dono did not rent the disc, so this return leaves it rented.
            Filme(dono).Devolve(dvd.CO_SEQ_DVD, "Tenso", "5", dono.CO_USUARIO, "3", locacao.CO_SEQ_LOCACAO, 1);
            Assert.True(DvdBLL.Listar(dvd.CO_SEQ_DVD).FL_LOCADO);

            // Worked case: a rating of 5 against the earlier 3 from one vote gives (5 + 3 * 1) / 2
            // = 4 and a count of 2. The disc is freed and the rental is marked returned.
            RedirectToRouteResult ok = Assert.IsType<RedirectToRouteResult>(Filme(membro).Devolve(dvd.CO_SEQ_DVD, "Tenso", "5", membro.CO_USUARIO, "3", locacao.CO_SEQ_LOCACAO, 1));
            Assert.Equal("Pesquisar", ok.RouteValues["action"]);
            TB_DVD devolvido = DvdBLL.Listar(dvd.CO_SEQ_DVD);
            Assert.Equal(4, devolvido.NU_NOTA);
            Assert.Equal(2, devolvido.NU_QUANTIDADE);
            Assert.False(devolvido.FL_LOCADO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Devolvido, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);

            // A second 5 weighs against both earlier ratings: (5 + 4 * 2) / 3; the comment is the signed-in member's.
            UsuarioTOB outro = Membro("outro");
            Filme(outro).Locar(dvd.CO_SEQ_DVD, outro.CO_USUARIO, 0);
            Filme(outro).Devolve(dvd.CO_SEQ_DVD, "Bom", "5", dono.CO_USUARIO, "4", LocacaoBLL.ListarByUsuario(outro.CO_USUARIO).Single().CO_SEQ_LOCACAO, 2);
            // (5 + 8) / 3 is 4.33, which is stored as 4.
            Assert.Equal(4, DvdBLL.Listar(dvd.CO_SEQ_DVD).NU_NOTA);
            Assert.Equal(3, DvdBLL.Listar(dvd.CO_SEQ_DVD).NU_QUANTIDADE);
            Assert.Equal(outro.CO_USUARIO, ComentarioBLL.GetComentarios(0, 10, dvd.CO_SEQ_DVD).Single(c => c.DS_COMENTARIO == "Bom").CO_USUARIO);
        }

        [Fact]
        public void Cancelar_cancela_a_solicitacao_e_libera_o_dvd()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);

            // Only the requester may cancel, so the owner's call leaves the request as it was.
            Filme(dono).Cancelar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);

            Assert.Equal("Devolucao", Assert.IsType<RedirectToRouteResult>(Filme(membro).Cancelar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO)).RouteValues["action"]);

            Assert.Equal((int)Enumeracao.SituacaoLocacao.Cancelado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);
            Assert.False(DvdBLL.Listar(dvd.CO_SEQ_DVD).FL_LOCADO);
        }

        [Fact]
        public void Comentario_lista_os_comentarios_do_dvd()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);
            // Returning with a comment is how a comment gets stored in this test.
            Filme(membro).Devolve(dvd.CO_SEQ_DVD, "Tenso", "5", membro.CO_USUARIO, "3", locacao.CO_SEQ_LOCACAO, 1);

            FilmeController c = Filme(membro);
            c.Comentario(dvd.CO_SEQ_DVD);

            Assert.Equal(1, c.ViewData["totalUsers"]);
            TB_COMENTARIO comentario = Dados<List<TB_COMENTARIO>>(c, "users").Single();
            Assert.Equal("Tenso", comentario.DS_COMENTARIO);
            Assert.Equal(membro.CO_USUARIO, comentario.CO_USUARIO);
        }

        [Fact]
        public void Solicitacao_pagina_os_pedidos_pelos_dvds_do_membro()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            NovoDvd(membro, "Outro dono");
            for (int i = 1; i <= 11; i++)
                new LocacaoBLL(new TB_LOCACAO { CO_DVD = dvd.CO_SEQ_DVD, CO_USUARIO = membro.CO_USUARIO, ST_LOCACAO = (int)Enumeracao.SituacaoLocacao.Devolvido }).Inserir();

            FilmeController c = Filme(dono, "pagina=2");
            c.Solicitacao();

            // Eleven at ten a page leave one on page 2: the rental with the highest key. It is not
            // yet rated, and this list links pages as ?pagina without the slash that Pesquisar
            // uses.
            Assert.Equal(11, c.ViewData["totalUsers"]);
            LocacaoTOB ultima = Dados<List<LocacaoTOB>>(c, "users").Single();
            Assert.Equal(LocacaoBLL.Listar().Max(l => l.CO_SEQ_LOCACAO), ultima.CO_SEQ_LOCACAO);
            Assert.Equal("Se7en", ultima.DS_TITULO);
            Assert.False(ultima.ST_QUALIFICADO);
            Assert.Contains("/Filme/Solicitacao?pagina=1", Dados<string>(c, "pageLinks"));
        }

        [Fact]
        public void Aprovar_aceita_a_solicitacao()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);

            // Only the disc's owner may approve, so the requester's call changes nothing.
            Filme(membro).Aprovar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);

            Assert.Equal("Solicitacao", Assert.IsType<RedirectToRouteResult>(Filme(dono).Aprovar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO)).RouteValues["action"]);

            // An approved request keeps the disc rented.
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Aceito, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);
            Assert.True(DvdBLL.Listar(dvd.CO_SEQ_DVD).FL_LOCADO);
        }

        [Fact]
        public void NaoAprovar_nega_a_solicitacao()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);

            Filme(membro).NaoAprovar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);

            // Denying mails the requester, so the owner's call runs with the SMTP receiver up.
            using (ServidorLocal.ReceptorSmtp())
                Assert.Equal("Solicitacao", Assert.IsType<RedirectToRouteResult>(Filme(dono).NaoAprovar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO)).RouteValues["action"]);

            Assert.Equal((int)Enumeracao.SituacaoLocacao.Negado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);
            Assert.False(DvdBLL.Listar(dvd.CO_SEQ_DVD).FL_LOCADO);
        }

        [Fact]
        public void ListaFilmeIMDB_e_GetInfoFilmeIMDB_respondem_do_catalogo()
        {
            // The search returns its matches as the result's Data: two titles for 'godfather'. An
            // unknown title address gives null Data.
            List<IMDbLink> links = Assert.IsType<List<IMDbLink>>(Filme(dono).ListaFilmeIMDB("godfather").Data);
            Assert.Equal(new[] { "The Godfather (1972)", "The Godfather: Part II (1974)" }, links.Select(l => l.Title));

            IMDbTitle titulo = Assert.IsType<IMDbTitle>(Filme(dono).GetInfoFilmeIMDB(links[0].URL).Data);
            Assert.Equal("Francis Ford Coppola", titulo.Director);
            Assert.Equal(3, titulo.Actors.Count);
            Assert.Null(Filme(dono).GetInfoFilmeIMDB("http://www.imdb.com/title/tt0000000/").Data);
        }

        [Fact]
        public void Classificacao_mostra_as_porcentagens()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);
            // Three positive ('1') and one negative ('0') rating give 3 / 4 = 75 and 1 / 4 = 25
            // per cent.
            foreach (string tipo in new[] { "1", "1", "1", "0" })
                Filme(dono).Classifica(membro.CO_USUARIO, tipo, "ok", dono.CO_USUARIO, locacao.CO_SEQ_LOCACAO);

            FilmeController c = Filme(dono);
            c.Classificacao(membro.CO_USUARIO);

            Assert.Equal(4, c.ViewData["totalUsers"]);
            Assert.Equal(75, c.ViewData["Positiva"]);
            Assert.Equal(25, c.ViewData["Negativa"]);
            Assert.Equal(4, Dados<List<TB_CLASSIFICACAO>>(c, "users").Count);
        }

        [Fact]
        public void Classificar_mostra_o_formulario()
        {
            FilmeController c = Filme(dono);
            c.Classificar(membro.CO_USUARIO, 7, "Se7en");

            Assert.Equal(membro.CO_USUARIO, c.ViewData["Id"]);
            // The rental key is passed as 7 and comes back as the decimal 7m.
            Assert.Equal(7m, c.ViewData["CoLocacao"]);
            Assert.Equal("Se7en", c.ViewData["Titulo"]);
        }

        [Fact]
        public void Classifica_grava_a_classificacao_e_exige_os_campos()
        {
            TB_DVD dvd = NovoDvd(dono, "Se7en");
            TB_LOCACAO locacao = Emprestar(dvd);

            // An empty comment fails with 'Comentário;' and stores nothing.
            Assert.Contains("Comentário;", Filme(dono).Classifica(membro.CO_USUARIO, "1", "", dono.CO_USUARIO, locacao.CO_SEQ_LOCACAO));
            Assert.Equal(0, ClassificacaoBLL.GetTotalClassificacao(membro.CO_USUARIO));

            // '0' is a negative rating: it is stored with TP_CLASSIFICACAO false and counted by
            // GetTotalClassificacaoNeg.
            Assert.Equal("Qualificação efetuada!", Filme(dono).Classifica(membro.CO_USUARIO, "0", "Atrasou", dono.CO_USUARIO, locacao.CO_SEQ_LOCACAO));

            TB_CLASSIFICACAO classificacao = ClassificacaoBLL.GetClassificacao(0, 10, membro.CO_USUARIO).Single();
            Assert.False(classificacao.TP_CLASSIFICACAO);
            Assert.Equal(locacao.CO_SEQ_LOCACAO, classificacao.CO_LOCACAO);
            Assert.Equal(1, ClassificacaoBLL.GetTotalClassificacaoNeg(membro.CO_USUARIO));
        }
    }
}
