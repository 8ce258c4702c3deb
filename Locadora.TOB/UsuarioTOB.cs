/*
 * Holds three settable string properties with no logic or validation.
 */
namespace Locadora.TOB
{
    public class UsuarioTOB
    {
        public string CO_USUARIO { get; set; }
        public string DS_NOME { get; set; }
        public string DS_EMAIL { get; set; }
    }
}
