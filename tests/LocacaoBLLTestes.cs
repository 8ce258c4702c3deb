/*
 * Tests LocacaoBLL's listings, deletion and denial on the test database from BancoDeTeste, where
 * Solicitar records a request for a disc by one user from its owner. Denial mails the requester,
 * so that test runs a local SMTP receiver and checks the raw message it captured.
 */
using System;
using System.Linq;
using Locadora.BLL;
using Locadora.TOB;
using Xunit;

namespace Locadora.Tests
{
    public class LocacaoBLLTestes : BancoDeTeste
    {
        private readonly UsuarioTOB dono = Usuario("dono");
        private readonly UsuarioTOB membro = Usuario("membro");

        [Fact]
        public void Listas_sem_resultado_voltam_nulas()
        {
            // Only a disc exists, with no rentals, comments or ratings, so every list comes back
            // null rather than empty; callers must check for null.
            TB_DVD dvd = NovoDvd(dono, "A");

            Assert.Null(LocacaoBLL.Listar());
            Assert.Null(LocacaoBLL.ListarByUsuario(membro.CO_USUARIO));
            Assert.Null(LocacaoBLL.ListarByDvd(dvd.CO_SEQ_DVD));
            Assert.Null(LocacaoBLL.ListarLocadoByUsuario(membro.CO_USUARIO));
            Assert.Null(LocacaoBLL.IqueryableListarLocadoByUsuario(membro.CO_USUARIO));
            Assert.Null(LocacaoBLL.IqueryableListarSolicitadoParaUsuario(0, 10, dono.CO_USUARIO));
            Assert.Null(ComentarioBLL.GetComentarios(0, 10, dvd.CO_SEQ_DVD));
            Assert.Null(ClassificacaoBLL.GetClassificacao(0, 10, membro.CO_USUARIO));
        }

        [Fact]
        public void NaoAprovar_nega_libera_o_dvd_e_avisa_o_solicitante()
        {
            TB_DVD dvd = NovoDvd(dono, "Cidade de Deus");
            Solicitar(dvd, dono, membro);
            TB_LOCACAO locacao = LocacaoBLL.ListarByDvd(dvd.CO_SEQ_DVD)[0];

            string recebido;
            using (ServidorLocal receptor = ServidorLocal.ReceptorSmtp())
            {
                new LocacaoBLL().NaoAprovar(dvd.CO_SEQ_DVD, locacao.CO_SEQ_LOCACAO, dono, membro);
                // The captured message is read before the using block disposes the receiver.
                recebido = receptor.Recebido();
            }

            Assert.Equal((int)Enumeracao.SituacaoLocacao.Negado, LocacaoBLL.Listar(locacao.CO_SEQ_LOCACAO).ST_LOCACAO);
            Assert.False(DvdBLL.Listar(dvd.CO_SEQ_DVD).FL_LOCADO);
            // The addresses are the users' names at locadora.test, and the mail goes from the
            // owner to the requester.
            Assert.Contains("To: membro@locadora.test", recebido);
            Assert.Contains("From: dono@locadora.test", recebido);
            Assert.Contains("Negada", recebido);
        }

        [Fact]
        public void Listar_ListarByUsuario_ListarByDvd_e_Excluir()
        {
            UsuarioTOB outro = Usuario("outro");
            TB_DVD a = NovoDvd(dono, "A"), b = NovoDvd(dono, "B");
            Solicitar(a, dono, membro);
            Solicitar(b, dono, outro);

            Assert.Equal(2, LocacaoBLL.Listar().Count);
            TB_LOCACAO doMembro = LocacaoBLL.ListarByUsuario(membro.CO_USUARIO).Single();
            Assert.Equal(a.CO_SEQ_DVD, doMembro.CO_DVD);
            Assert.Equal(outro.CO_USUARIO, LocacaoBLL.ListarByDvd(b.CO_SEQ_DVD).Single().CO_USUARIO);

            new LocacaoBLL(doMembro).Excluir();

            // After Excluir the member has no rentals left, and that reads as null, not as an
            // empty list.
            Assert.Null(LocacaoBLL.ListarByUsuario(membro.CO_USUARIO));
            Assert.Single(LocacaoBLL.Listar());
        }
    }
}
