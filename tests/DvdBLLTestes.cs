/*
 * Runs DvdBLL's rental rules against the test database from BancoDeTeste. Each test creates discs
 * owned by dono, moves membro (and sometimes a third user) through request, reservation and
 * return, and reads the outcome back through the DvdBLL, LocacaoBLL and ComentarioBLL lists. The
 * last two tests cover the trailer helpers, and GetYouTubeVideo only answers while the local
 * YouTubeFeed server from ServidorLocal is running.
 */
using System;
using System.Linq;
using Locadora.BLL;
using Locadora.TOB;
using Xunit;

namespace Locadora.Tests
{
    public class DvdBLLTestes : BancoDeTeste
    {
        /// <summary>
        /// Field initializers can only call static members, so Usuario is static here; xUnit builds
        /// a new instance for each test, so every test calls it again for its own pair.
        /// </summary>
        private readonly UsuarioTOB dono = Usuario("dono");
        private readonly UsuarioTOB membro = Usuario("membro");

        [Fact]
        public void AlugarFilme_limita_a_tres_locacoes_correntes()
        {
            // There are four discs so that three fill the limit and the fourth is refused; the
            // refused request must leave that disc not rented.
            TB_DVD[] dvds = Enumerable.Range(1, 4).Select(i => NovoDvd(dono, "Filme " + i)).ToArray();
            for (int i = 0; i < 3; i++)
                Solicitar(dvds[i], dono, membro);

            Assert.True(DvdBLL.Listar(dvds[0].CO_SEQ_DVD).FL_LOCADO);
            Assert.Equal(3, LocacaoBLL.ListarLocadoByUsuario(membro.CO_USUARIO).Count);
            Exception ex = Assert.Throws<Exception>(() => Solicitar(dvds[3], dono, membro));
            Assert.Contains("3(três)", ex.Message);
            Assert.False(DvdBLL.Listar(dvds[3].CO_SEQ_DVD).FL_LOCADO);

            // A returned disc no longer counts as a current loan.
            TB_LOCACAO primeira = LocacaoBLL.ListarByDvd(dvds[0].CO_SEQ_DVD)[0];
            // Devolver gets a bare TB_DVD holding only the key plus the rating and count to store;
            // the return test reads NU_NOTA 4 back after passing 4 this way.
            new DvdBLL(new TB_DVD { CO_SEQ_DVD = dvds[0].CO_SEQ_DVD, NU_NOTA = 3, NU_QUANTIDADE = 2 })
                .Devolver("", membro.CO_USUARIO, primeira.CO_SEQ_LOCACAO);
            Solicitar(dvds[3], dono, membro);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.ListarByDvd(dvds[3].CO_SEQ_DVD)[0].ST_LOCACAO);
        }

        [Fact]
        public void ReservarFilme_aceita_uma_unica_reserva()
        {
            TB_DVD a = NovoDvd(dono, "A"), b = NovoDvd(dono, "B");

            // The disc is free, yet ReservarFilme still records a reservation, not a request.
            new DvdBLL(DvdBLL.Listar(a.CO_SEQ_DVD)).ReservarFilme(dono, membro);

            TB_LOCACAO reserva = LocacaoBLL.ListarByUsuario(membro.CO_USUARIO).Single();
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Reserva, reserva.ST_LOCACAO);
            Exception ex = Assert.Throws<Exception>(() => new DvdBLL(DvdBLL.Listar(b.CO_SEQ_DVD)).ReservarFilme(dono, membro));
            Assert.Contains("1(um)", ex.Message);
        }

        [Fact]
        public void Devolver_grava_comentario_e_libera_a_reserva()
        {
            UsuarioTOB outro = Usuario("outro");
            TB_DVD dvd = NovoDvd(dono, "Cidade de Deus");
            Solicitar(dvd, dono, membro);
            TB_LOCACAO locacao = LocacaoBLL.ListarByDvd(dvd.CO_SEQ_DVD)[0];
            new LocacaoBLL().Aprovar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO);
            // outro reserves while membro still holds the approved rental. The return then hands
            // the disc to outro, so it stays rented and the reservation becomes a request.
            new DvdBLL(DvdBLL.Listar(dvd.CO_SEQ_DVD)).ReservarFilme(dono, outro);

            new DvdBLL(new TB_DVD { CO_SEQ_DVD = dvd.CO_SEQ_DVD, NU_NOTA = 4, NU_QUANTIDADE = 2 })
                .Devolver("Ótimo filme", membro.CO_USUARIO, locacao.CO_SEQ_LOCACAO);

            TB_LOCACAO devolvida = LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Devolvido, devolvida.ST_LOCACAO);
            Assert.NotNull(devolvida.DT_DEVOLUCAO);
            Assert.Equal("Ótimo filme", ComentarioBLL.GetComentarios(0, 10, dvd.CO_SEQ_DVD).Single().DS_COMENTARIO);
            TB_DVD depois = DvdBLL.Listar(dvd.CO_SEQ_DVD);
            Assert.Equal(4, depois.NU_NOTA);
            Assert.True(depois.FL_LOCADO);
            Assert.Equal((int)Enumeracao.SituacaoLocacao.Solicitado, LocacaoBLL.ListarByUsuario(outro.CO_USUARIO).Single().ST_LOCACAO);
        }

        [Fact]
        public void Listar_GetClouds_e_ListarByCoUsuario()
        {
            TB_DVD a = NovoDvd(dono, "A"), b = NovoDvd(dono, "B");
            NovoDvd(dono, "C");
            Solicitar(a, dono, membro);
            Solicitar(b, dono, membro);
            TB_LOCACAO locacaoB = LocacaoBLL.ListarByDvd(b.CO_SEQ_DVD)[0];
            new DvdBLL(new TB_DVD { CO_SEQ_DVD = b.CO_SEQ_DVD, NU_NOTA = 3, NU_QUANTIDADE = 2 }).Devolver("", membro.CO_USUARIO, locacaoB.CO_SEQ_LOCACAO);
            Solicitar(b, dono, Usuario("outro"));

            // Worked case: A is on loan to membro, and B was returned but is on loan again to
            // outro, so only C is free. GetClouds counts every rental per title, so B has two.
            // ListarByCoUsuario lists only membro's current loans, so B is gone.
            Assert.Equal(new[] { "C" }, DvdBLL.Listar().Select(d => d.DS_TITULO));
            // The test does not rely on the order GetClouds returns, hence the sort.
            Assert.Equal(new[] { "A:1", "B:2" }, DvdBLL.GetClouds().Select(p => p.Key + ":" + p.Value).OrderBy(s => s));
            Assert.Equal(new[] { "A" }, new DvdBLL().ListarByCoUsuario(membro.CO_USUARIO).Select(d => d.DS_TITULO));
        }
    

        [Fact]
        public void GetYouTubeVideo_busca_o_trailer_pelo_titulo()
        {
            using (ServidorLocal.YouTubeFeed())
            {
                // The lowercase title still finds the trailer because the feed matches ignoring
                // case; a title with no match gives an empty string.
                string video = new DvdBLL().GetYouTubeVideo("cidade de deus");
                Assert.Contains("<embed src=\"http://www.youtube.com/v/ioUE_5wpg_E&rel=1\"", video);
                Assert.Contains("Cidade de Deus - Trailer", video);
                Assert.Equal("", new DvdBLL().GetYouTubeVideo("Filme que não existe"));
            }
        }

        [Fact]
        public void EmbedVideo_mostra_o_player_do_endereco_do_trailer()
        {
            DvdBLL bll = new DvdBLL();
            // A watch address becomes the /v/ player address with &rel=1, and its other query
            // parts are dropped. A /v/ address is kept as given. From pasted object markup only
            // the embed src is kept, with its & escaped as &amp;.
            Assert.Contains("src=\"http://www.youtube.com/v/abc&rel=1\"", bll.EmbedVideo("http://www.youtube.com/watch?v=abc&feature=related"));
            Assert.Equal("<embed src=\"http://www.youtube.com/v/abc\">", bll.EmbedVideo("http://www.youtube.com/v/abc"));
            Assert.Equal("<embed src=\"http://www.youtube.com/v/abc&amp;hl=en\">",
                bll.EmbedVideo("<object width=\"425\"><param name=\"movie\" value=\"http://www.youtube.com/v/abc&hl=en\"></param><embed src=\"http://www.youtube.com/v/abc&hl=en\" type=\"application/x-shockwave-flash\"></embed></object>"));
        }
    }
}
