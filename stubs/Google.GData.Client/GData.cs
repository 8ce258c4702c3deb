// Stand-in for Google's data-API client library (Google.GData.Client), not served by NuGet here.
// Service.Query fetches the query's URI over HTTP with start-index and max-results and parses the
// Atom feed it gets back; only the members that Locadora.BLL calls are here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Google.GData.Client
{
    public class FeedQuery
    {
        public FeedQuery(string baseUri)
        {
            if (!string.IsNullOrEmpty(baseUri)) Uri = new Uri(baseUri);
        }

        public Uri Uri { get; set; }
        public int StartIndex { get; set; }
        public int NumberToRetrieve { get; set; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomId
    {
        public string AbsoluteUri { get; set; }
    }

    public class AtomCategory
    {
        public string Term { get; set; }
    }

    public class AtomEntry
    {
        public AtomTextConstruct Title { get; set; }
        public AtomId Id { get; set; }
        public List<AtomCategory> Categories { get; set; }
        public DateTime Published { get; set; }
    }

    public class AtomFeed
    {
        public List<AtomEntry> Entries { get; set; }
    }

    public class Service
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";

        /// <summary>
        /// Both arguments are ignored here, whereas the library's Service keeps the service name
        /// and passes the application name to its request factory for the user agent.
        /// </summary>
        public Service(string serviceName, string applicationName) { }

        public AtomFeed Query(FeedQuery query)
        {
            string uri = query.Uri.AbsoluteUri;
            uri += (uri.Contains("?") ? "&" : "?") + "start-index=" + query.StartIndex + "&max-results=" + query.NumberToRetrieve;
            string xml;
            using (WebClient web = new WebClient())
            {
                web.Encoding = System.Text.Encoding.UTF8;
                xml = web.DownloadString(uri);
            }
            XElement feed = XDocument.Parse(xml).Root;
            return new AtomFeed
            {
                Entries = feed.Elements(Atom + "entry").Select(e => new AtomEntry
                {
                    Title = new AtomTextConstruct { Text = (string)e.Element(Atom + "title") },
                    Id = new AtomId { AbsoluteUri = new Uri((string)e.Element(Atom + "id")).AbsoluteUri },
                    Categories = e.Elements(Atom + "category").Select(c => new AtomCategory { Term = (string)c.Attribute("term") }).ToList(),
                    Published = (DateTime)e.Element(Atom + "published")
                }).ToList()
            };
        }
    }
}
