/*
 * Exposes the list of DVD types by forwarding to TipoDvdDAL.Listar.
 */
using System.Collections.Generic;
using Locadora.TOB;

namespace Locadora.BLL
{
    public class TipoDvdBLL
    {
        public static List<TB_TIPO_DVD> Listar()
        {
            return DAL.TipoDvdDAL.Listar();
        }
    }
}
