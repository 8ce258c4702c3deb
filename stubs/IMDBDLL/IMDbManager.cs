// Stand-in for the IMDb title-search library that Locadora.BLL calls (not served by any registry).
// It answers synchronously from a small catalogue of films embedded in this assembly (Catalogo.txt):
// IMDbSearch calls back (1, List<IMDbLink>), IMDbParse calls back (0, IMDbTitle) or the error callback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IMDBDLL
{
    public class IMDbLink
    {
        public string Title { get; set; }
        public string URL { get; set; }
    }

    public class IMDbTitle
    {
        public string URL { get; set; }
        public string Title { get; set; }
        public string Year { get; set; }
        public string Director { get; set; }
        public List<string> Actors { get; set; }
        public string Runtime { get; set; }
        public string Plot { get; set; }
    }

    public class IMDbManager
    {
        public Delegate parentErrorCaller;
        public Delegate parentFunctionCaller;
        public Delegate parentProgressUpdaterCaller;
        public bool[] Fields;
        public int Media;
        public int SSeas;
        public int ESeas;
        public int NActors;

        private static List<string[]> Catalogo()
        {
            List<string[]> filmes = new List<string[]>();
            using (Stream s = typeof(IMDbManager).Assembly.GetManifestResourceStream("IMDBDLL.Catalogo.txt"))
            using (StreamReader r = new StreamReader(s))
            {
                string linha;
                while ((linha = r.ReadLine()) != null)
                    if (linha.Length > 0 && !linha.StartsWith("#"))
                        filmes.Add(linha.Split('\t'));
            }
            return filmes;
        }

        public void IMDbSearch(int type, string text, int searchIn, int searchTypeN, int searchTypeL, int searchTypeM, bool[] fields)
        {
            // Matches come only from the catalogue embedded in this stub, by case-insensitive
            // substring of the title, with every argument but text ignored; the library searches
            // IMDb itself.
            List<IMDbLink> links = Catalogo()
                .Where(f => f[1].IndexOf(text ?? "", StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(f => new IMDbLink { Title = f[1] + " (" + f[2] + ")", URL = f[0] })
                .ToList();
            if (parentProgressUpdaterCaller != null) parentProgressUpdaterCaller.DynamicInvoke(100);
            if (parentFunctionCaller != null) parentFunctionCaller.DynamicInvoke(1, links);
        }

        public void IMDbParse(string url)
        {
            string[] f = Catalogo().FirstOrDefault(c => c[0] == url);
            if (f == null)
            {
                if (parentErrorCaller != null) parentErrorCaller.DynamicInvoke(new ArgumentException("Título não encontrado: " + url));
                return;
            }
            List<string> atores = f[4].Split(';').ToList();
            IMDbTitle titulo = new IMDbTitle
            {
                URL = f[0], Title = f[1], Year = f[2], Director = f[3],
                Actors = NActors < 0 ? atores : atores.Take(NActors).ToList(),
                Runtime = f[5], Plot = f[6]
            };
            if (parentProgressUpdaterCaller != null) parentProgressUpdaterCaller.DynamicInvoke(100);
            if (parentFunctionCaller != null) parentFunctionCaller.DynamicInvoke(0, titulo);
        }
    }
}
