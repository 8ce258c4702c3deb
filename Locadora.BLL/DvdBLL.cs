/*
 * Acts as the business layer for DVDs: the static members forward straight to DvdDAL, while the
 * instance members act on the TB_DVD given to the constructor. Renting, returning and reserving
 * wrap their database steps in a TransactionScope, and renting and reserving send a notification
 * mail after the commit, ignoring any failure to send it. A second group drives an IMDbManager
 * whose callbacks store results in fields that the calling method then returns. A third builds
 * HTML from a YouTube feed or a pasted video address and escapes every value it inserts.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using Locadora.TOB;
using Locadora.BLL.DAL;
using Google.GData.Client;
using IMDBDLL;
using System.Transactions;
using System.Security;
using System.Text.RegularExpressions;

namespace Locadora.BLL
{
    public class DvdBLL
    {
        /// <summary>
        /// The DVD that Update, AlugarFilme, Inserir, Devolver and ReservarFilme act on; only the
        /// TB_DVD constructor sets it, so those methods need that constructor.
        /// </summary>
        TB_DVD m_tb_dvd;

        

        public DvdBLL()
        {
        }

        public DvdBLL(TB_DVD tb)
        {
            this.m_tb_dvd = tb;
        }

        public static List<TB_DVD> Listar()
        {
            return DvdDAL.Listar();

        }

        public static Dictionary<string, int> GetClouds()
        {
            return DvdDAL.ListarTotalLocacoes();

        }

        public List<TB_DVD> ListarByCoUsuario(string coUsuario)
        {
            return DvdDAL.ListarByCoUsuario(coUsuario);
        }

        public static TB_DVD Listar(decimal id)
        {
            return DvdDAL.Listar(id);
        }

        public static TB_DVD Listar(string nome)
        {
            return DvdDAL.Listar(nome);

        }

        public void Update()
        {
            DvdDAL.Update(this.m_tb_dvd);
        }

        public void AlugarFilme(UsuarioTOB proprietario, UsuarioTOB solicitante)
        {
            // Counts the requester's current rentals, with a null list counting as none; at 3 or
            // more the request is refused before anything is written, while 2 open rentals pass
            // and a third is created here.
            List<TB_LOCACAO> locacoesCorrentes = LocacaoBLL.ListarLocadoByUsuario(solicitante.CO_USUARIO);

            if (locacoesCorrentes != null && locacoesCorrentes.Count >= 3)
                throw new Exception("O máximo de DVDs que podem ser locados é de 3(três) DVD(s)");


            // Marking the DVD as rented and inserting the TB_LOCACAO row commit together; if
            // either throws, the scope is disposed without Complete and both roll back.
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {                   
                    DvdDAL.UpdateFlagLocacao(this.m_tb_dvd);

                    // ST_LOCACAO is left unset here, unlike ReservarFilme, which marks its row as
                    // Enumeracao.SituacaoLocacao.Reserva.
                    TB_LOCACAO l = new TB_LOCACAO();
                    l.CO_DVD = this.m_tb_dvd.CO_SEQ_DVD;
                    l.CO_USUARIO = solicitante.CO_USUARIO;
                    l.DT_LOCACAO = DateTime.Now;

                    LocacaoBLL loc = new LocacaoBLL(l);
                    loc.Inserir();
                    ts.Complete();
                    ts.Dispose();

                    // The mail is sent only after the transaction has committed, and any exception
                    // from it is swallowed, so a mail failure never undoes the rental.
                    try
                    {
                        //Enviar email
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Prezado " + proprietario.DS_NOME + ", ");
                        sb.Append(string.Format("seu colega {0} está solicitando o filme {1}, entre no DVD Share e libere o emprestimo antes de emprestar o DVD",
                            solicitante.DS_NOME, this.m_tb_dvd.DS_TITULO));

                        EmailBLL email = new EmailBLL();
                        email.SpeedMail(solicitante.DS_EMAIL, proprietario.DS_EMAIL, "DVD Share - Solicitação!", sb.ToString());
                    }
                    catch (Exception) { }
                }
                catch (Exception)
                {
                    ts.Dispose();
                    throw;
                }
            }

            
        }

        public static int GetTotalDvds()
        {
            return DvdDAL.GetTotalDvds();
        }


        public static List<TB_DVD> GetDvds(int start, int offset)
        {
           return DvdDAL.GetDvds(start, offset); 
        }

        public void Inserir()
        {
            DvdDAL.Inserir(this.m_tb_dvd);
        }

        public void Devolver(string comentario, string coUsuario, decimal coLocacao)
        {

            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // The DVD is updated first. LocacaoBLL.Devolver then closes rental coLocacao
                    // and releases any reservation on this DVD, all inside the same scope.
                    DvdDAL.Devolver(this.m_tb_dvd);
                    LocacaoBLL.Devolver(this.m_tb_dvd.CO_SEQ_DVD, coLocacao, coUsuario);
                    //Salva o comentário da locação
                    if (comentario.Trim() != "")
                    {
                        TB_COMENTARIO tb = new TB_COMENTARIO();
                        tb.CO_DVD = this.m_tb_dvd.CO_SEQ_DVD;
                        tb.DS_COMENTARIO = comentario;
                        tb.DT_CADASTRO = DateTime.Now;
                        tb.CO_USUARIO = coUsuario;

                        ComentarioBLL bll = new ComentarioBLL(tb);
                        bll.Inserir();

                    }
                    // Complete is reached only after the optional comment insert, so a failure
                    // saving the comment also rolls back the DVD and rental updates; a null
                    // comentario throws at Trim with the same effect, while a blank one simply
                    // stores nothing.
                    ts.Complete();
                    ts.Dispose();
                }
                catch (Exception)
                {
                    ts.Dispose();
                    throw;
                }
            }

        }

        public void ReservarFilme(UsuarioTOB proprietario, UsuarioTOB solicitante)
        {
            // Any reservation the requester already holds blocks a new one, so each user holds at
            // most one; a null list counts as none.
            List<TB_LOCACAO> locacoesCorrentes = LocacaoBLL.ListarReservaByUsuario(solicitante.CO_USUARIO);

            if (locacoesCorrentes != null && locacoesCorrentes.Count > 0)
                throw new Exception("O máximo de DVD que podem ser reservado é de 1(um) DVD");

            if (locacoesCorrentes != null && locacoesCorrentes[0].CO_DVD == this.m_tb_dvd.CO_SEQ_DVD)
                throw new Exception("Reserva já solicitada.");


            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // A reservation is a TB_LOCACAO row with ST_LOCACAO set to Reserva; the DVD's
                    // rental flag is not touched, so the DVD keeps its current state.
                    TB_LOCACAO l = new TB_LOCACAO();
                    l.CO_DVD = this.m_tb_dvd.CO_SEQ_DVD;
                    l.CO_USUARIO = solicitante.CO_USUARIO;
                    l.DT_LOCACAO = DateTime.Now;
                    l.ST_LOCACAO = (int)Enumeracao.SituacaoLocacao.Reserva;

                    LocacaoBLL loc = new LocacaoBLL(l);
                    loc.Inserir();
                    ts.Complete();
                    ts.Dispose();

                    // As in AlugarFilme, the mail goes out after the commit and any failure to
                    // send it is ignored.
                    try
                    {
                        //Enviar email
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Prezado " + proprietario.DS_NOME + ", ");
                        sb.Append(string.Format("seu colega {0} está solicitando reserva do filme {1}. Logo que disponível, entre no DVD Share e libere o empréstimo antes de emprestar o DVD",
                            solicitante.DS_NOME, this.m_tb_dvd.DS_TITULO));

                        EmailBLL email = new EmailBLL();
                        email.SpeedMail(solicitante.DS_EMAIL, proprietario.DS_EMAIL, "DVD Share - Solicitação!", sb.ToString());
                    }
                    catch (Exception) { }
                }
                catch (Exception)
                {
                    ts.Dispose();
                    throw;
                }
            }
        }


        /// <summary>
        /// State shared by GetInfoFilmeIMDB, GetListaFilmeIMDB and the callbacks: the manager, the
        /// last film or search result, the delegate chains handed to the manager, and an error flag
        /// that blocks results once it is set.
        /// </summary>
        private IMDbManager manag;
        private IMDbTitle tituloIMDB;
        private List<IMDbLink> listaTitulosIMDB;
        private functionCall functionCaller;
        private errorCall errorCaller;
        private progressCall progressCaller;
        private bool error;

        public delegate void errorCall(Exception exc);

        private event errorCall formErrorCaller
        {
            add { errorCaller += value; }
            remove { errorCaller -= value; }
        }

        /// <summary>
        /// type is 0 for a film parse result and 1 for a search result, as processResult reads it.
        /// </summary>
        public delegate void functionCall(int type, object result);

        private event functionCall formFunctionCaller
        {
            add { functionCaller += value; }
            remove { functionCaller -= value; }
        }

        public delegate void progressCall(int value);

        private event progressCall formProgressCaller
        {
            add { progressCaller += value; }
            remove { progressCaller -= value; }
        }

        public IMDbTitle GetInfoFilmeIMDB(string urlFilme)
        {
            // The callbacks are added to the shared delegate fields, and those chains are handed
            // to the manager, so its results reach processResult and its errors reach
            // errorHandler.
            functionCaller += new functionCall(processResult);
            errorCaller += new errorCall(errorHandler);
            progressCaller += new progressCall(progressUpdater);

            manag = new IMDbManager();
            manag.parentErrorCaller = errorCaller;
            manag.parentFunctionCaller = functionCaller;
            manag.parentProgressUpdaterCaller = progressCaller;
            // Clearing error and tituloIMDB makes the return value reflect only this parse.
            error = false;
            tituloIMDB = null;

          

            // Every one of the eleven field flags is enabled.
            bool[] fields = { true, true, true, true, true, true, true, true, true, true, true };
            int media = 0;
            int startSeas = 0;
            int endSeas = 0;

            int nActors = -1; //Todos

            manag.Fields = fields;
            manag.Media = media;
            manag.SSeas = startSeas;
            manag.ESeas = endSeas;
            manag.NActors = nActors;

            manag.IMDbParse(urlFilme);

            // Holds whatever processResult stored during IMDbParse; it is null if no type 0 result
            // arrived or an error was reported first.
            return tituloIMDB;
        }
        public List<IMDbLink> GetListaFilmeIMDB(string titulo)
        {
            functionCaller += new functionCall(processResult);
            errorCaller += new errorCall(errorHandler);
            progressCaller += new progressCall(progressUpdater);
            // An empty titulo skips the search and returns listaTitulosIMDB as an earlier call on
            // this instance left it, which is null on a fresh instance.
            if (titulo != "")
            {
                manag = new IMDbManager();
                manag.parentErrorCaller = errorCaller;
                manag.parentFunctionCaller = functionCaller;
                manag.parentProgressUpdaterCaller = progressCaller;
                error = false;
                listaTitulosIMDB = null;

                bool[] fields = { true, true, true, true, true, true, true, true, true, true, true };
                // changed is always true, so type stays 0 for every search.
                bool changed = true; //se for false joga a pesquisa para a Web
                int searchIn = 0;
                int searchTypeM = 0, searchTypeL = 0;
                int type = 0;
                int searchTypeN = -1;
                if (!changed) type = 1;

                manag.IMDbSearch(type, titulo, searchIn, searchTypeN, searchTypeL, searchTypeM, fields);
            }

            // Returns the list that processResult stored during IMDbSearch, or null if none
            // arrived or an error was reported.
            return listaTitulosIMDB;
        }



        public void processResult(int type, object result)
        {

            // Once errorHandler has set error, later results are dropped, so the calling method
            // returns the null it set before starting.
            if (!error)
            {
                if (type == 0) //Filme
                {
                    tituloIMDB = (IMDbTitle)result;
                }
                else if (type == 1) //Search
                {
                    listaTitulosIMDB = (List<IMDbLink>)result;
                }
            }
        }

        /// <summary>
        /// Progress reports are accepted and ignored.
        /// </summary>
        public void progressUpdater(int value)
        {
        }

        public void errorHandler(Exception exc)
        {
            error = true;
        }




        public string GetYouTubeVideo(string filme)
        {
            // Takes the feed address from the YouTubeFeedUrl app setting, falling back to the
            // built-in one, and appends filme as the query; only the first entry is fetched.
            string feedUrl = (ConfigurationManager.AppSettings["YouTubeFeedUrl"] ?? "http://gdata.youtube.com/feeds/videos?q=") + filme;

            AtomFeed feed = this.GetFeed(feedUrl, 1, 1);
            return this.DisplayFeed(feed);
        }



        /// <summary>
        /// Queries the feed starting at index start for number entries; any exception yields null,
        /// which DisplayFeed turns into an empty string.
        /// </summary>
        private AtomFeed GetFeed(string url, int start, int number)
        {
            AtomFeed feed = null;
            try
            {
                System.Diagnostics.Trace.Write("Conectando youtube at " + url);
                FeedQuery query = new FeedQuery("");
                Service service = new Service("youtube", "exampleCo");
                query.Uri = new System.Uri(url);
                query.StartIndex = start;
                query.NumberToRetrieve = number;
                feed = service.Query(query);
                return feed;
            }
            catch (Exception)
            {
            }

            return feed;
        }

        private string DisplayFeed(AtomFeed myFeed)
        {

            // Each entry adds its title, its categories each followed by a comma and a space, an
            // embedded player and its publish date; text from the feed goes through
            // SecurityElement.Escape before it is inserted.
            StringBuilder sbResult = new StringBuilder();


            // Display the results.
            if (myFeed != null)
                foreach (AtomEntry entry in myFeed.Entries)
                {
                    sbResult.Append("<br /><b>Título:</b> ");
                    sbResult.Append(SecurityElement.Escape(entry.Title.Text));
                    sbResult.Append("<br /><b>Categorias:</b> ");
                    foreach (AtomCategory keyword in entry.Categories)
                    {
                        sbResult.Append(SecurityElement.Escape(keyword.Term));
                        sbResult.Append(", ");
                    }

                    sbResult.Append(this.RenderVideoEmbedded(getIDSimple(entry.Id.AbsoluteUri)));

                    sbResult.Append("<br /><b>Publicado em:</b> ");
                    sbResult.Append(entry.Published);
                }

            return sbResult.ToString();
        }


        private string getIDSimple(string googleID)
        {
            // Keeps what follows the last slash, e.g. an id ending in "/videos/abc123" gives
            // "abc123"; with no slash LastIndexOf returns -1 and the whole string is returned.
            int pos = googleID.LastIndexOf("/");
            return googleID.Substring(pos + 1);
        }



        private string RenderVideoEmbedded(string idSimple)
        {
            // {0} appears three times (div id, movie parameter and embed src), and all three are
            // filled with the same escaped id.
            string urlVideo = "<div id=\"video{0}\"><object width=\"425\" height=\"355\"><param name=\"movie\" value=\"http://www.youtube.com/v/{0}&rel=1\"></param><param name=\"wmode\" value=\"transparent\"></param><embed src=\"http://www.youtube.com/v/{0}&rel=1\" type=\"application/x-shockwave-flash\" wmode=\"transparent\" width=\"425\" height=\"355\"></embed></object></div>";

            return string.Format(urlVideo, SecurityElement.Escape(idSimple));
        }

        public string EmbedVideo(string urlVideo)
        {

            string str = string.Empty;

            // Three cases: pasted embed code, a youtube.com address carrying a v parameter, and
            // any other address.
            if (urlVideo.Contains("<object "))
            {
                // From a pasted embed code only the player's address is kept, embedded as any other address is.
                str = "<embed src=\"" + SecurityElement.Escape(Regex.Match(urlVideo, "src=\"([^\"]*)\"").Groups[1].Value) + "\">";
            }
            else if (urlVideo.Contains("www.youtube.com") && Regex.IsMatch(urlVideo, "[?&]v="))
            {
                //http://www.youtube.com/watch?v=MP_OuUA3VE0
                string codigoVideo = Regex.Match(urlVideo, "[?&]v=([^&#]*)").Groups[1].Value;
                // The id is whatever follows v= up to the next & or #, e.g. v=abc&t=30 gives abc;
                // it then fills the same player markup that RenderVideoEmbedded uses.
                string urlYouTube = "<div id=\"video{0}\"><object width=\"425\" height=\"355\"><param name=\"movie\" value=\"http://www.youtube.com/v/{0}&rel=1\"></param><param name=\"wmode\" value=\"transparent\"></param><embed src=\"http://www.youtube.com/v/{0}&rel=1\" type=\"application/x-shockwave-flash\" wmode=\"transparent\" width=\"425\" height=\"355\"></embed></object></div>";

                str = string.Format(urlYouTube, SecurityElement.Escape(codigoVideo));

            }
            else
            {
                // Any other address, including an empty string, becomes a bare embed tag whose src
                // is the escaped value.
                str = "<embed src=\"" + SecurityElement.Escape(urlVideo) + "\">";
            }
            return str;
        }
    }
}
