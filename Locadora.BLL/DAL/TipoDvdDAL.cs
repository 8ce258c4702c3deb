/*
 * Loads every disc type with a short-lived LINQ to SQL context; unlike the rental and comment
 * lists, an empty table gives an empty list, not null.
 */
using System.Collections.Generic;
using System.Linq;
using Locadora.TOB;

namespace Locadora.BLL.DAL
{
    internal static class TipoDvdDAL
    {
        internal static List<TB_TIPO_DVD> Listar()
        {
            DataClassesDataContext dc = new DataClassesDataContext();
            List<TB_TIPO_DVD> retorno = dc.TB_TIPO_DVDs.ToList();
            dc.Dispose();
            return retorno;
        }
    }
}
