/*
 * Sets up URL routing at application start: requests for .axd handlers are left to ASP.NET, and
 * any other path maps to controller/action/id, defaulting to Filme/Pesquisar with an optional id,
 * so the site root opens the film search.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcMembership
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Filme", action = "Pesquisar", id = UrlParameter.Optional }
            );
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
