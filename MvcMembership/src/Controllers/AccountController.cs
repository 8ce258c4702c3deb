/*
 * Handles sign-in, sign-up and sign-out through the ASP.NET Membership provider and
 * forms-authentication cookies. Each GET action only shows its form; the POST overloads validate
 * or create the user, show the form again with ErrorMessage on failure, and on success set the
 * auth cookie and go to Filme/Pesquisar, the default route's page.
 */
using System.Web.Mvc;
using System.Web.Security;

namespace MvcMembership.Controllers
{
    [HandleError]
    public class AccountController : Controller
    {
        public ActionResult LogOn()
        {
            ViewData["Title"] = "Entrar";
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult LogOn(string userName, string password)
        {
            if (!Membership.ValidateUser(userName, password))
            {
                ViewData["Title"] = "Entrar";
                ViewData["ErrorMessage"] = "Usuário ou senha incorretos.";
                return View();
            }

            // false gives a session cookie, so the sign-in ends when the browser closes.
            FormsAuthentication.SetAuthCookie(userName, false);
            return RedirectToAction("Pesquisar", "Filme");
        }

        public ActionResult Register()
        {
            ViewData["Title"] = "Cadastrar-se";
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Register(string userName, string email, string password)
        {
            MembershipCreateStatus status;
            // The nulls are the password question and answer, and true approves the account at
            // once; failures come back in status rather than as exceptions, so the check below is
            // what catches them.
            Membership.CreateUser(userName, password, email, null, null, true, out status);
            if (status != MembershipCreateStatus.Success)
            {
                ViewData["Title"] = "Cadastrar-se";
                // The enum name is appended, for example DuplicateUserName.
                ViewData["ErrorMessage"] = "Não foi possível criar o usuário: " + status;
                return View();
            }

            FormsAuthentication.SetAuthCookie(userName, false);
            return RedirectToAction("Pesquisar", "Filme");
        }

        public ActionResult LogOff()
        {
            FormsAuthentication.SignOut();
            return RedirectToAction("LogOn");
        }
    }
}
