/*
 * Builds an in-memory list of eighteen genre entries, each code being the name's position in a
 * fixed array, so codes run from 0 to 17.
 */
using System.Collections.Generic;

namespace Locadora.TOB
{
    public class GeneroTOB
    {
        public int CO_GENERO { get; set; }
        public string DS_GENERO { get; set; }

        /// <summary>
        /// Shared by all callers and replaced on every GetGeneros call; it stays null until the
        /// first call, and a list returned earlier is not updated.
        /// </summary>
        public static List<GeneroTOB> lista;

        public static List<GeneroTOB> GetGeneros()
        {
            // Order matters: reordering or inserting a name shifts every later code, e.g. "Arte"
            // is code 2 only because it is third.
            string[] generos = new string[] {"Não informado", 
                                            "Ação Policial",
                                            "Arte", 
                                            "Aventura",
                                            "Clássicos",
                                            "Comédia",
                                            "Diretores",
                                            "Documentário",
                                            "Drama",
                                            "Ficção Científica",
                                            "Guerra",
                                            "Infantil",
                                            "Musical",
                                            "Nacional",
                                            "Romance",
                                            "Suspense",
                                            "Terror",
                                            "Western"};

            lista = new List<GeneroTOB>();

            for (int i = 0; i < generos.Length; i++)
            {
                lista.Add(new GeneroTOB() { CO_GENERO = i, DS_GENERO = generos[i] });
            }

            return lista;
        }
    }
}
