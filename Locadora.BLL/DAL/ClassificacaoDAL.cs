/*
 * Reads and writes TB_CLASSIFICACAO rows, opening a new DataClassesDataContext in every method and
 * disposing it before returning, so no entity stays attached to a live context. Counts are
 * filtered by GD_USUARIO and optionally narrowed by TP_CLASSIFICACAO, and paging uses Skip and
 * Take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Locadora.TOB;

namespace Locadora.BLL.DAL
{
    internal static class ClassificacaoDAL
    {
        internal static int GetTotalClassificacao(string id)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            int total = (from c in dc.TB_CLASSIFICACAOs
                         where c.GD_USUARIO == id
                         select (c)).Count();

            dc.Dispose();
            return total;
        }

        internal static List<TB_CLASSIFICACAO> GetClassificacao(int start, int offset, string id)
        {

            DataClassesDataContext dc = new DataClassesDataContext();
            // Skips start rows and takes at most offset of them; e.g. start 20 and offset 10 yield
            // the 21st to 30th matching rows.
            IQueryable<TB_CLASSIFICACAO> select = (from c in dc.TB_CLASSIFICACAOs
                                                   where c.GD_USUARIO == id
                                                   select (c)).Skip(start).Take(offset);

            // Stays null when the page is empty, so callers get null rather than an empty list.
            List<TB_CLASSIFICACAO> retorno = null;

            foreach (TB_CLASSIFICACAO item in select)
            {
                retorno = select.ToList();
                break;
            }

            dc.Dispose();
            return retorno;
        }

        internal static void Inserir(TB_CLASSIFICACAO tb)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            dc.TB_CLASSIFICACAOs.InsertOnSubmit(tb);
            // InsertOnSubmit only queues the row; SubmitChanges is what writes it to the database.
            dc.SubmitChanges();
            dc.Dispose();
        }

        internal static int GetTotalClassificacaoPos(string id)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // Counts only this user's rows whose TP_CLASSIFICACAO is true;
            // GetTotalClassificacaoNeg is the same query for false.
            int total = (from c in dc.TB_CLASSIFICACAOs
                         where c.GD_USUARIO == id && c.TP_CLASSIFICACAO == true
                         select (c)).Count();

            dc.Dispose();
            return total;
        }

        internal static int GetTotalClassificacaoNeg(string id)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            int total = (from c in dc.TB_CLASSIFICACAOs
                         where c.GD_USUARIO == id && c.TP_CLASSIFICACAO == false
                         select (c)).Count();

            dc.Dispose();
            return total;
        }
    }
}
