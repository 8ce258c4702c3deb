/*
 * Reads and writes comment rows through LINQ to SQL, each method opening its own
 * DataClassesDataContext and disposing it before returning. Counting and paging filter on the same
 * CO_DVD, so the total matches the rows the pages walk through.
 */
using System.Collections.Generic;
using System.Linq;
using Locadora.TOB;

namespace Locadora.BLL.DAL
{
    internal static class ComentarioDAL
    {
        internal static int GetTotalComentarios(decimal coDvd)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            int total = (from c in dc.TB_COMENTARIOs
                         where c.CO_DVD == coDvd
                         select (c)).Count();

            dc.Dispose();
            return total;
        }

        internal static List<TB_COMENTARIO> GetComentarios(int start, int offset, decimal coDvd)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            // start rows are skipped and offset rows taken, in the database's order since none is
            // set: start 10, offset 5 gives rows 11 to 15.
            List<TB_COMENTARIO> retorno = (from c in dc.TB_COMENTARIOs
                                           where c.CO_DVD == coDvd
                                           select (c)).Skip(start).Take(offset).ToList();

            // ToList has already run the query, so the context can go before the list is returned.
            dc.Dispose();
            return retorno.Count > 0 ? retorno : null;
        }

        internal static void Inserir(TB_COMENTARIO tb)
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            dc.TB_COMENTARIOs.InsertOnSubmit(tb);
            dc.SubmitChanges();
            dc.Dispose();
        }
    }
}
