/*
 * Builds the HTML for a list's page links from TotalRows and PerPage: nothing when the rows fit on
 * one page, otherwise a link per page with the current one in bold, plus previous and next links
 * around them when showPrevNext is set.
 */
using System.Text;

namespace MvcMembership.Helpers
{
    /// <summary>
    /// Links to the pages of a list: BaseUrl?pagina=N for each page, with the previous and next links.
    /// </summary>
    public class Pagination
    {
        private readonly bool showPrevNext;

        public Pagination(bool showPrevNext)
        {
            this.showPrevNext = showPrevNext;
        }

        public string BaseUrl { get; set; }
        public int TotalRows { get; set; }
        public int CurPage { get; set; }
        public int PerPage { get; set; }
        public string PrevLink { get; set; }
        public string NextLink { get; set; }

        public string GetPageLinks()
        {
            // Rounds up: 25 rows at 10 per page gives (25 + 9) / 10 = 3 pages; a PerPage of 0 or
            // less gives 0 pages instead of dividing by zero.
            int totalPages = PerPage > 0 ? (TotalRows + PerPage - 1) / PerPage : 0;
            if (totalPages <= 1)
                return "";

            StringBuilder links = new StringBuilder();
            if (showPrevNext && CurPage > 1)
                links.Append(Link(CurPage - 1, PrevLink));
            for (int page = 1; page <= totalPages; page++)
                links.Append(page == CurPage ? "<strong>" + page + "</strong> " : Link(page, page.ToString()));
            if (showPrevNext && CurPage < totalPages)
                links.Append(Link(CurPage + 1, NextLink));
            return links.ToString();
        }

        private string Link(int page, string text)
        {
            // Each link ends with a space, like the bold page, so the output comes out
            // space-separated.
            return "<a href=\"" + BaseUrl + "?pagina=" + page + "\">" + System.Web.HttpUtility.HtmlEncode(text) + "</a> ";
        }
    }
}
