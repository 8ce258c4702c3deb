/*
 * Wraps one classification row for insertion and passes the count and page queries, keyed by a
 * string id, straight to ClassificacaoDAL, returning whatever it gives back unchanged.
 */
using System.Collections.Generic;
using Locadora.TOB;
using Locadora.BLL.DAL;

namespace Locadora.BLL
{
    public class ClassificacaoBLL
    {
        /// <summary>
        /// The row handed to the constructor; Inserir passes this same reference to the DAL, so the
        /// caller's object is the one inserted.
        /// </summary>
        TB_CLASSIFICACAO m_tb;

        public ClassificacaoBLL(TB_CLASSIFICACAO tb)
        {
            m_tb = tb;
        }

        public void Inserir()
        {
            ClassificacaoDAL.Inserir(m_tb);
        }

        public static int GetTotalClassificacao(string id)
        {
            return ClassificacaoDAL.GetTotalClassificacao(id);
        }

        public static int GetTotalClassificacaoPos(string id)
        {
            return ClassificacaoDAL.GetTotalClassificacaoPos(id);
        }

        public static int GetTotalClassificacaoNeg(string id)
        {
            return ClassificacaoDAL.GetTotalClassificacaoNeg(id);
        }

        public static List<TB_CLASSIFICACAO> GetClassificacao(int start, int offset, string id)
        {
            return ClassificacaoDAL.GetClassificacao(start, offset, id);
        }
    }
}
