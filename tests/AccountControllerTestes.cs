/*
 * Checks the two refusals of AccountController that stay inside the controller: a wrong password
 * sends LogOn back to its view with an error message, and registering a name already taken sends
 * Register back with the membership status name in its message.
 */
using System.Web.Mvc;
using MvcMembership.Controllers;
using Xunit;

namespace Locadora.Tests
{
    // The success paths end in FormsAuthentication, which needs the web host; the site's run covers them.
    public class AccountControllerTestes : ControladorDeTeste
    {
        [Fact]
        public void LogOn_recusa_senha_errada_e_Register_recusa_nome_repetido()
        {
            Membro("ana");

            AccountController logOn = Controlador<AccountController>(null);
            Assert.IsType<ViewResult>(logOn.LogOn("ana", "outra-senha"));
            Assert.Equal("Usuário ou senha incorretos.", logOn.ViewData["ErrorMessage"]);

            AccountController register = Controlador<AccountController>(null);
            Assert.IsType<ViewResult>(register.Register("ana", "ana2@locadora.test", "segredo2"));
            Assert.Contains("DuplicateUserName", (string)register.ViewData["ErrorMessage"]);
        }
    }
}
