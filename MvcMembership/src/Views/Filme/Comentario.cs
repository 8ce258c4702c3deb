/*
 * Code-behind class for the comment page; it adds no members.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace MvcMembership.Views.Filme
{
    public class Comentario : System.Web.Mvc.ViewPage
    {
    }
}
