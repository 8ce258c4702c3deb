/*
 * Reads and writes DVD rows through a LINQ to SQL data context, giving the business layer lookups,
 * paging, rental counts and field updates. Each method opens its own DataClassesDataContext, so no
 * state is shared between calls and entities returned by one method are not tracked by another.
 * The update methods reload the row by CO_SEQ_DVD, copy selected fields from the passed object,
 * then call SubmitChanges.
 */
using Locadora.TOB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Locadora.BLL.DAL
{
   internal class DvdDAL
    {
        /// <summary>
        /// Only discs whose FL_LOCADO is false are returned, so rented discs are left out of this
        /// listing.
        /// </summary>
        internal static List<TB_DVD> Listar()
        {
            var cont = new DataClassesDataContext();

            var q = from c in cont.TB_DVDs
                    where c.FL_LOCADO == false
                    select c;

            return q.ToList<TB_DVD>();
        }

        internal static TB_DVD Listar(decimal id)
        {
            var cont = new DataClassesDataContext();

            // First throws InvalidOperationException when no disc has this id; the same holds for
            // the title lookup and every update below.
            return cont.TB_DVDs.Where(c => c.CO_SEQ_DVD == id).First();
        }

        internal static TB_DVD Listar(string nome)
        {

            var cont = new DataClassesDataContext();

            return cont.TB_DVDs.Where(c => c.DS_TITULO == nome).First();

        }

        internal static void Update(TB_DVD tb)
        {

            var cont = new DataClassesDataContext();

            // Copies nine descriptive fields; FL_LOCADO and NU_QUANTIDADE are left as stored,
            // since other methods change them.
            var dvd = cont.TB_DVDs.Where(c => c.CO_SEQ_DVD == tb.CO_SEQ_DVD).First();

            dvd.DS_ATOR_PRINCIPAL = tb.DS_ATOR_PRINCIPAL;
            dvd.DS_DIRETOR = tb.DS_DIRETOR;
            dvd.DS_TITULO = tb.DS_TITULO;
            dvd.NU_DURACAO = tb.NU_DURACAO;
            dvd.NU_NOTA = tb.NU_NOTA;
            dvd.CO_TIPO_DVD = tb.CO_TIPO_DVD;
            dvd.CO_GENERO = tb.CO_GENERO;
            dvd.DS_URL_TRAILER = tb.DS_URL_TRAILER;
            dvd.DS_SINOPSE = tb.DS_SINOPSE;
            
            cont.SubmitChanges();
            cont.Dispose();
        }

        internal static void UpdateFlagLocacao(TB_DVD tb)
        {
            var cont = new DataClassesDataContext();

            var dvd = cont.TB_DVDs.Where(c => c.CO_SEQ_DVD == tb.CO_SEQ_DVD).First();

            dvd.FL_LOCADO = tb.FL_LOCADO;
            cont.SubmitChanges();
            cont.Dispose();
        }

        internal static void Inserir(TB_DVD tb)
        {
            var cont = new DataClassesDataContext();

            cont.TB_DVDs.InsertOnSubmit(tb);
            cont.SubmitChanges();
            cont.Dispose();
        }

        /// <summary>
        /// The inner join drops discs that were never rented, and counts are summed per title, so
        /// two discs sharing a title merge: rentals 3 and 2 give that title 5.
        /// </summary>
        internal static Dictionary<string, int> ListarTotalLocacoes()
        {
            var cont = new DataClassesDataContext();

            var q = from c in cont.TB_DVDs
                    join l in cont.TB_LOCACAOs on c.CO_SEQ_DVD equals l.CO_DVD
                    group c by c.DS_TITULO into d
                    select new
                    {
                        DVD = d.Key,
                        Locacoes = d.Count()
                    };

            return q.ToDictionary(d => d.DVD, d => d.Locacoes);
        }

        internal static List<TB_DVD> ListarByCoUsuario(string coUsuario)
        {
            var cont = new DataClassesDataContext();

            // Returned rentals are excluded; a disc appears once per matching rental, so
            // duplicates are possible.
            var q = from c in cont.TB_DVDs
                    join l in cont.TB_LOCACAOs on c.CO_SEQ_DVD equals l.CO_DVD
                    where l.ST_LOCACAO != (int)Enumeracao.SituacaoLocacao.Devolvido && l.CO_USUARIO == coUsuario
                    select c;

            // Enumerating runs the query and loads each disc's rentals; ToList then runs the query
            // a second time.
            foreach (TB_DVD p in q)
            {
                p.TB_LOCACAOs.Load();
            }
            return q.ToList<TB_DVD>();
        }

        internal static void Devolver(TB_DVD tb)
        {
            var cont = new DataClassesDataContext();

            var dvd = cont.TB_DVDs.Where(c => c.CO_SEQ_DVD == tb.CO_SEQ_DVD).First();

            // Only the rented flag, rating and quantity are changed on return.
            dvd.FL_LOCADO = tb.FL_LOCADO;
            dvd.NU_NOTA = tb.NU_NOTA;
            dvd.NU_QUANTIDADE = tb.NU_QUANTIDADE;
            cont.SubmitChanges();
            cont.Dispose();
        }

        internal static int GetTotalDvds()
        {
            var cont = new DataClassesDataContext();
            return cont.TB_DVDs.Count();
        }

        internal static List<TB_DVD> GetDvds(int start, int offset)
        {
            var cont = new DataClassesDataContext();

            // Skips start rows and takes offset rows, so start 20 and offset 10 yields rows 21 to
            // 30.
            return cont.TB_DVDs.Skip(start).Take(offset).ToList<TB_DVD>();
        }

        /// <summary>
        /// Sets the rented flag by id alone, without needing a populated TB_DVD.
        /// </summary>
        internal static void UpdateFlagLocacao(decimal id, bool locado)
        {
            var cont = new DataClassesDataContext();

            var dvd = cont.TB_DVDs.Where(c => c.CO_SEQ_DVD == id).First();

            dvd.FL_LOCADO = locado;
            cont.SubmitChanges();
            cont.Dispose();
        }

        
    }
}
