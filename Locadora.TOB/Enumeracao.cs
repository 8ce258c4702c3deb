/*
 * Nests a six-member enumeration whose values run from 0 to 5.
 */
namespace Locadora.TOB
{
    public class Enumeracao
    {
        public enum SituacaoLocacao
        {
            Solicitado = 0,
            Negado,
            Aceito,
            Cancelado,
            Devolvido,
            Reserva
        }
    }
}
