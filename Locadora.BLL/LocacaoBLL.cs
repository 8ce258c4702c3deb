/*
 * Coordinates rentals (TB_LOCACAO) by forwarding most calls to LocacaoDAL, while the instance
 * methods use the TB_LOCACAO given to the constructor. Refusing and cancelling update the rental
 * and clear the DVD's rental flag within one TransactionScope. Returning a DVD also releases its
 * pending reservation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Transactions;
using Locadora.TOB;

namespace Locadora.BLL
{
    public class LocacaoBLL
    {
        /// <summary>
        /// The row that Inserir and Excluir use; it is null when the parameterless constructor was
        /// used.
        /// </summary>
        TB_LOCACAO m_tb;

        public LocacaoBLL()
        {
        }

        public LocacaoBLL(TB_LOCACAO tb)
        {
            m_tb = tb;
        }

        public static List<TB_LOCACAO> Listar()
        {
            return DAL.LocacaoDAL.Listar();
        }

        public static TB_LOCACAO Listar(decimal? id)
        {
            return DAL.LocacaoDAL.Listar(id);
        }

        public static List<TB_LOCACAO> ListarByUsuario(string idUsuario)
        {
            return DAL.LocacaoDAL.ListarByUsuario(idUsuario);
        }

        public static List<TB_LOCACAO> ListarLocadoByUsuario(string idUsuario)
        {
            return DAL.LocacaoDAL.ListarLocadoByUsuario(idUsuario);
        }
        public static List<LocacaoTOB> IqueryableListarLocadoByUsuario(string idUsuario)
        {
            return DAL.LocacaoDAL.IqueryableListarLocadoByUsuario(idUsuario);
        }

        public static List<TB_LOCACAO> ListarByDvd(decimal idDvd)
        {
            return DAL.LocacaoDAL.ListarByDvd(idDvd);
        }

        public void Inserir()
        {
            DAL.LocacaoDAL.Inserir(m_tb);
        }

        public void Excluir()
        {
            DAL.LocacaoDAL.Excluir(m_tb);
        }

        /// <summary>
        /// Closes rental coLocacao and then releases the reservation on coDvd. It runs inside
        /// DvdBLL.Devolver's TransactionScope, so both steps commit or roll back together with the
        /// DVD update.
        /// </summary>
        internal static void Devolver(decimal coDvd, decimal coLocacao, string coUsuario)
        {
            DAL.LocacaoDAL.Devolver(coDvd, coLocacao);
            LiberarReserva(coDvd);
        }

        private static void LiberarReserva(decimal coDvd)
        {
            DAL.LocacaoDAL.LiberarReserva(coDvd);
        }

        public static List<LocacaoTOB> IqueryableListarSolicitadoParaUsuario(string coUsuario)
        {
            return DAL.LocacaoDAL.IqueryableListarSolicitadoParaUsuario(coUsuario);
        }

        public void Aprovar(decimal id, decimal coLocacao)
        {
            // Runs without a TransactionScope of its own, unlike NaoAprovar and Cancelar.
            DAL.LocacaoDAL.Aprovar(id, coLocacao);
        }

        public void NaoAprovar(decimal id, decimal coLocacao, UsuarioTOB proprietario, UsuarioTOB solicitante)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // The refusal and the clearing of the DVD's rental flag commit together before
                    // any mail is built.
                    DAL.LocacaoDAL.NaoAprovar(id, coLocacao);
                    DAL.DvdDAL.UpdateFlagLocacao(id, false);
                    ts.Complete();
                    ts.Dispose();

                    // The DVD is read again after the commit to get its title; unlike DvdBLL's
                    // notifications, a failure from here on is rethrown to the caller even though
                    // the refusal is already saved.
                    TB_DVD dvd = DvdBLL.Listar(id);
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Prezado " + solicitante.DS_NOME + ", ");
                    sb.Append("A solicitação do Filme: " + dvd.DS_TITULO);
                    sb.Append(" foi negada");

                    EmailBLL email = new EmailBLL();
                    email.SpeedMail(proprietario.DS_EMAIL, solicitante.DS_EMAIL, "DVD Solicitação Negada", sb.ToString());
                }
                catch (Exception)
                {
                    ts.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Paged overload; start and offset are passed straight to LocacaoDAL.
        /// </summary>
        public static List<LocacaoTOB> IqueryableListarSolicitadoParaUsuario(int start, int offset, string coUsuario)
        {
            return DAL.LocacaoDAL.IqueryableListarSolicitadoParaUsuario(start, offset, coUsuario);
        }

        public static int GetTotalLocacoes(string coUsuario)
        {
            return DAL.LocacaoDAL.GetTotalLocacoes(coUsuario);
        }

        public void Cancelar(decimal id, decimal coLocacao)
        {
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // Same pairing as NaoAprovar but with no notification: the rental is cancelled
                    // and the DVD flag cleared in one commit.
                    DAL.LocacaoDAL.Cancelar(id, coLocacao);
                    DAL.DvdDAL.UpdateFlagLocacao(id, false);
                    ts.Complete();
                    ts.Dispose();
                }
                catch (Exception)
                {
                    ts.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// DvdBLL.ReservarFilme uses it to enforce one reservation per user.
        /// </summary>
        internal static List<TB_LOCACAO> ListarReservaByUsuario(string idUsuario)
        {
            return DAL.LocacaoDAL.ListarReservaByUsuario(idUsuario);
        }
    }
}
