// Stand-in for YouTube's old data-API video feed (gdata.youtube.com/feeds/videos), which is gone.
// Serves /feeds/videos?q=...&start-index=..&max-results=.. on the address given as its argument
// (127.0.0.1:8081 by default) with an Atom feed of the videos in its own small list whose title
// contains q, ignoring case.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace YouTubeFeed
{
    /// <summary>
    /// Answers requests one at a time in an endless loop, where Feed filters the fixed list by
    /// title, skips start-index minus one matches and takes max-results. Unparsable or non-positive
    /// values become 1 and 25, so start-index=2&amp;max-results=3 gives the second to fourth
    /// matches.
    /// </summary>
    public static class Program
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";

        // Video id, title, categories and published date.
        private static readonly string[][] Videos =
        {
            new[] { "ioUE_5wpg_E", "Cidade de Deus - Trailer", "Film,Trailer", "2008-03-02T10:00:00Z" },
            new[] { "vKQi3bBA1y8", "The Matrix - Trailer", "Film,Trailer", "2007-05-11T18:30:00Z" },
            new[] { "sY1S34973zA", "The Godfather - Trailer", "Film,Trailer", "2006-11-20T09:15:00Z" },
            new[] { "znmZoVkCjpI", "Se7en - Trailer", "Film,Trailer", "2008-01-15T21:00:00Z" },
            new[] { "6hB3S9bIaco", "The Shawshank Redemption - Trailer", "Film,Trailer", "2008-06-08T12:45:00Z" },
            new[] { "Ki4haFrqSrw", "The Green Mile - Trailer", "Film,Trailer", "2007-09-30T16:20:00Z" }
        };

        public static void Main(string[] args)
        {
            string endereco = args.Length > 0 ? args[0] : "127.0.0.1:8081";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + endereco + "/feeds/");
            listener.Start();
            Console.WriteLine("YouTubeFeed: http://" + endereco + "/feeds/videos?q=");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] resposta = Encoding.UTF8.GetBytes(Feed(context.Request.QueryString).ToString());
                context.Response.ContentType = "application/atom+xml; charset=utf-8";
                context.Response.OutputStream.Write(resposta, 0, resposta.Length);
                context.Response.Close();
            }
        }

        private static XElement Feed(System.Collections.Specialized.NameValueCollection query)
        {
            string q = query["q"] ?? "";
            int inicio = int.TryParse(query["start-index"], out inicio) && inicio > 0 ? inicio : 1;
            int maximo = int.TryParse(query["max-results"], out maximo) && maximo > 0 ? maximo : 25;
            return new XElement(Atom + "feed",
                new XElement(Atom + "title", "Videos matching: " + q),
                Videos.Where(v => v[1].IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0)
                      .Skip(inicio - 1).Take(maximo)
                      .Select(v => new XElement(Atom + "entry",
                          new XElement(Atom + "id", "http://gdata.youtube.com/feeds/videos/" + v[0]),
                          new XElement(Atom + "published", v[3]),
                          new XElement(Atom + "title", v[1]),
                          v[2].Split(',').Select(c => new XElement(Atom + "category", new XAttribute("term", c))))));
        }
    }
}
