/*
 * Wraps one comment row for insertion and passes the per-disc count and page queries straight to
 * ComentarioDAL, so GetComentarios gives null, not an empty list, when the page has no rows.
 */
using System.Collections.Generic;
using Locadora.TOB;
using Locadora.BLL.DAL;

namespace Locadora.BLL
{
    public class ComentarioBLL
    {
        TB_COMENTARIO m_tb;

        public ComentarioBLL(TB_COMENTARIO tb)
        {
            m_tb = tb;
        }

        public void Inserir()
        {
            ComentarioDAL.Inserir(m_tb);
        }

        public static int GetTotalComentarios(decimal coDvd)
        {
            return ComentarioDAL.GetTotalComentarios(coDvd);
        }

        public static List<TB_COMENTARIO> GetComentarios(int start, int offset, decimal coDvd)
        {
            return ComentarioDAL.GetComentarios(start, offset, coDvd);
        }
    }
}
