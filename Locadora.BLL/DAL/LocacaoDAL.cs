/*
 * Reads and changes rental rows through LINQ to SQL, each method opening a DataClassesDataContext
 * of its own and disposing it before returning. Most list queries go through Retorno, which runs
 * them and turns an empty result into null. The LocacaoTOB lists first pass through a projection
 * that adds the disc title and whether the rental has a classification. Every state change goes
 * through AlterarSituacao, which finds the rental by rental and disc code and saves the new
 * ST_LOCACAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Locadora.TOB;

namespace Locadora.BLL.DAL
{
    internal static class LocacaoDAL
    {
        /// <summary>
        /// Int copies of the states, so the queries compare the int column ST_LOCACAO with plain
        /// numbers.
        /// </summary>
        private const int Solicitado = (int)Enumeracao.SituacaoLocacao.Solicitado;
        private const int Aceito = (int)Enumeracao.SituacaoLocacao.Aceito;
        private const int Reserva = (int)Enumeracao.SituacaoLocacao.Reserva;

        /// <summary>
        /// Runs the query and returns its rows, or null when nothing matches.
        /// </summary>
        private static List<T> Retorno<T>(DataClassesDataContext dc, IQueryable<T> select)
        {
            // The query must be built on dc, because dc is disposed right after ToList runs it;
            // callers hand over their context and do not dispose it themselves.
            List<T> retorno = select.ToList();
            dc.Dispose();
            return retorno.Count > 0 ? retorno : null;
        }

        /// <summary>
        /// The rentals with the disc's title and whether the rental has been rated.
        /// </summary>
        private static IQueryable<LocacaoTOB> SelectLocacaoTOB(IQueryable<TB_LOCACAO> locacoes)
        {
            // Left as a query and not run here, so the join to TB_DVD and the Any over
            // TB_CLASSIFICACAOs go into the same statement as the filter it wraps; ST_QUALIFICADO
            // is true once the rental has at least one classification row.
            return from l in locacoes
                   select new LocacaoTOB
                   {
                       CO_DVD = l.CO_DVD,
                       CO_SEQ_LOCACAO = l.CO_SEQ_LOCACAO,
                       DT_LOCACAO = l.DT_LOCACAO,
                       DT_DEVOLUCAO = l.DT_DEVOLUCAO,
                       CO_USUARIO = l.CO_USUARIO,
                       DS_TITULO = l.TB_DVD.DS_TITULO,
                       ST_LOCACAO = l.ST_LOCACAO,
                       ST_QUALIFICADO = l.TB_CLASSIFICACAOs.Any()
                   };
        }

        internal static List<TB_LOCACAO> Listar()
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            return Retorno(dc, dc.TB_LOCACAOs);
        }

        internal static TB_LOCACAO Listar(decimal? id)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // Gives null when no rental has this id.
            TB_LOCACAO locacao = dc.TB_LOCACAOs.Where(c => c.CO_SEQ_LOCACAO == id).FirstOrDefault();
            dc.Dispose();
            return locacao;
        }

        internal static List<TB_LOCACAO> ListarByUsuario(string idUsuario)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            return Retorno(dc, dc.TB_LOCACAOs.Where(c => c.CO_USUARIO == idUsuario));
        }

        /// <summary>
        /// A member's current loans: the rentals asked for or lent.
        /// </summary>
        private static IQueryable<TB_LOCACAO> LocadoByUsuario(DataClassesDataContext dc, string idUsuario)
        {
            // Reservations and returned, refused or cancelled rentals are left out.
            return dc.TB_LOCACAOs.Where(c => c.CO_USUARIO == idUsuario
                                             && (c.ST_LOCACAO == Solicitado || c.ST_LOCACAO == Aceito));
        }

        internal static List<TB_LOCACAO> ListarLocadoByUsuario(string idUsuario)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            return Retorno(dc, LocadoByUsuario(dc, idUsuario));
        }

        internal static List<LocacaoTOB> IqueryableListarLocadoByUsuario(string idUsuario)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // Same rows as ListarLocadoByUsuario, but projected to LocacaoTOB with title and rated
            // flag.
            return Retorno(dc, SelectLocacaoTOB(LocadoByUsuario(dc, idUsuario)));
        }

        internal static List<TB_LOCACAO> ListarByDvd(decimal idDvd)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            return Retorno(dc, dc.TB_LOCACAOs.Where(c => c.CO_DVD == idDvd));
        }

        internal static List<TB_LOCACAO> ListarReservaByUsuario(string idUsuario)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            return Retorno(dc, dc.TB_LOCACAOs.Where(c => c.CO_USUARIO == idUsuario && c.ST_LOCACAO == Reserva));
        }

        internal static void Inserir(TB_LOCACAO tb)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            dc.TB_LOCACAOs.InsertOnSubmit(tb);
            dc.SubmitChanges();
            dc.Dispose();
        }

        internal static void Excluir(TB_LOCACAO tb)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // The row is fetched again by its key in this new context, because DeleteOnSubmit
            // takes only entities the context tracks; First throws InvalidOperationException when
            // no row has that key.
            dc.TB_LOCACAOs.DeleteOnSubmit(dc.TB_LOCACAOs.Where(c => c.CO_SEQ_LOCACAO == tb.CO_SEQ_LOCACAO).First());
            dc.SubmitChanges();
            dc.Dispose();
        }

        private static void AlterarSituacao(decimal coDvd, decimal coLocacao, Enumeracao.SituacaoLocacao situacao)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // Both codes must match one row or First throws InvalidOperationException; the change
            // is tracked on the loaded entity and written by SubmitChanges.
            TB_LOCACAO locacao = dc.TB_LOCACAOs.Where(c => c.CO_SEQ_LOCACAO == coLocacao && c.CO_DVD == coDvd).First();
            locacao.ST_LOCACAO = (int)situacao;
            if (situacao == Enumeracao.SituacaoLocacao.Devolvido)
                locacao.DT_DEVOLUCAO = DateTime.Now;
            dc.SubmitChanges();
            dc.Dispose();
        }

        /// <summary>
        /// None of these transitions checks the current ST_LOCACAO, so any state can be moved to
        /// any other.
        /// </summary>
        internal static void Devolver(decimal coDvd, decimal coLocacao)
        {
            AlterarSituacao(coDvd, coLocacao, Enumeracao.SituacaoLocacao.Devolvido);
        }

        internal static void Aprovar(decimal coDvd, decimal coLocacao)
        {
            AlterarSituacao(coDvd, coLocacao, Enumeracao.SituacaoLocacao.Aceito);
        }

        internal static void NaoAprovar(decimal coDvd, decimal coLocacao)
        {
            AlterarSituacao(coDvd, coLocacao, Enumeracao.SituacaoLocacao.Negado);
        }

        internal static void Cancelar(decimal coDvd, decimal coLocacao)
        {
            AlterarSituacao(coDvd, coLocacao, Enumeracao.SituacaoLocacao.Cancelado);
        }

        /// <summary>
        /// The disc's reservation, if any, becomes a request and the disc is marked as lent again.
        /// </summary>
        internal static void LiberarReserva(decimal coDvd)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // When several reservations exist for the disc only the first found is released; with
            // none, nothing is saved.
            TB_LOCACAO reserva = dc.TB_LOCACAOs.Where(c => c.CO_DVD == coDvd && c.ST_LOCACAO == Reserva).FirstOrDefault();
            if (reserva != null)
            {
                reserva.ST_LOCACAO = Solicitado;
                // Set through the TB_DVD navigation, so the disc row is saved by the same
                // SubmitChanges as the state change.
                reserva.TB_DVD.FL_LOCADO = true;
                dc.SubmitChanges();
            }
            dc.Dispose();
        }

        private static IQueryable<TB_LOCACAO> SolicitadoParaUsuario(DataClassesDataContext dc, string coUsuario)
        {
            // Every rental of a disc whose CO_PROPRIETARIO is coUsuario, whatever its ST_LOCACAO.
            return dc.TB_LOCACAOs.Where(c => c.TB_DVD.CO_PROPRIETARIO == coUsuario);
        }

        internal static List<LocacaoTOB> IqueryableListarSolicitadoParaUsuario(string coUsuario)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            return Retorno(dc, SelectLocacaoTOB(SolicitadoParaUsuario(dc, coUsuario)));
        }

        internal static List<LocacaoTOB> IqueryableListarSolicitadoParaUsuario(int start, int offset, string coUsuario)
        {
            // All matching rows are loaded first; with 25 rows, start 20 and offset 10 give 5
            // rows, and start 30 gives none, so null.
            List<LocacaoTOB> todas = IqueryableListarSolicitadoParaUsuario(coUsuario);
            if (todas == null)
                return null;
            // This dialect pages only single-table queries, so the joined rows are paged here.
            List<LocacaoTOB> retorno = todas.Skip(start).Take(offset).ToList();
            return retorno.Count > 0 ? retorno : null;
        }

        internal static int GetTotalLocacoes(string coUsuario)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // Counted in the database on the same filter as the lists above, so it gives 0 where
            // they give null.
            int total = SolicitadoParaUsuario(dc, coUsuario).Count();
            dc.Dispose();
            return total;
        }
    }
}
