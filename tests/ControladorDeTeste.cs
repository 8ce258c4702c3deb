/*
 * Builds on the per-test database by adding a members store, creating real members through
 * Membership and returning controllers whose request context carries a chosen query string and
 * user name, so tests drive controllers without a web host.
 */
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using Locadora.TOB;
using MvcMembership.Controllers;

namespace Locadora.Tests
{
    /// <summary>
    /// Controller tests: a fresh members store beside the database, and controllers called as the
    /// site calls them, with the query string and the signed-in member that they read.
    /// </summary>
    public abstract class ControladorDeTeste : BancoDeTeste
    {
        protected ControladorDeTeste()
        {
            // Runs after the base constructor has set Pasta and DataDirectory, so the members
            // store lands in the same fresh folder.
            CriarBanco("aspnetdb.sqlite", "aspnetdb.sql");
        }

        protected static UsuarioTOB Membro(string nome)
        {
            MembershipUser membro = Membership.CreateUser(nome, "segredo1", nome + "@locadora.test");
            // The provider's key becomes CO_USUARIO, so the UsuarioTOB matches the stored member.
            return new UsuarioTOB { CO_USUARIO = membro.ProviderUserKey.ToString(), DS_NOME = nome, DS_EMAIL = membro.Email };
        }

        protected static T Controlador<T>(UsuarioTOB membro, string query = "") where T : Controller, new()
        {
            HttpContext http = new HttpContext(new HttpRequest("", "http://127.0.0.1/", query), new HttpResponse(TextWriter.Null));
            // A null member gives an empty name, which GenericIdentity reports as not
            // authenticated.
            http.User = new GenericPrincipal(new GenericIdentity(membro == null ? "" : membro.DS_NOME), new string[0]);
            T controlador = new T();
            controlador.ControllerContext = new ControllerContext(new HttpContextWrapper(http), new RouteData(), controlador);
            return controlador;
        }

        protected static FilmeController Filme(UsuarioTOB membro, string query = "")
        {
            return Controlador<FilmeController>(membro, query);
        }
    }
}
