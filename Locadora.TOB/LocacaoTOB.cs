/*
 * Plain data carrier with no logic; DT_LOCACAO and DT_DEVOLUCAO are nullable DateTime values, so
 * either may hold no date.
 */
using System;

namespace Locadora.TOB
{
    public class LocacaoTOB
    {
        public decimal CO_DVD { get; set; }
        public decimal CO_SEQ_LOCACAO { get; set; }
        public DateTime? DT_LOCACAO { get; set; }
        public DateTime? DT_DEVOLUCAO { get; set; }
        public string CO_USUARIO { get; set; }
        public string DS_TITULO { get; set; }
        public int ST_LOCACAO { get; set; }
        public bool ST_QUALIFICADO { get; set; }
    }
}
