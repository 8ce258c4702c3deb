/*
 * Serves the DVD-sharing pages: the film list, create and edit forms, loan requests with their
 * approval, returns, comments and user ratings. Display actions read from DvdBLL, LocacaoBLL,
 * ComentarioBLL or ClassificacaoBLL, fill ViewData and render a view. The paged lists all read a
 * pagina query value and derive a row offset from Pagination.PerPage. Edit, Cadastra, Locar and
 * Classifica return a plain string that becomes the response body, either a success text or an
 * exception message. Devolve, Cancelar, Aprovar and NaoAprovar redirect instead and pass failures
 * to the next request through TempData["error"], which the GET actions copy into
 * ViewData["ErrorMessage"].
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Locadora.TOB;
using System.Web.Security;
using IMDBDLL;

namespace MvcMembership.Controllers
{
    /// <summary>
    /// When custom errors are enabled, HandleError renders the shared error view for any exception
    /// that leaves an action uncaught. That covers the view actions that have no try block, for
    /// example one given a non-numeric pagina.
    /// </summary>
    [HandleError]
    public class FilmeController : Controller
    {
        /// <summary>
        /// Only sets the title and an empty message; the search form posts its query to other
        /// actions.
        /// </summary>
        public ActionResult Pesquisa()
        {
            ViewData["Title"] = "Pesquisar Filmes";
            ViewData["Message"] = "";

            return View();
        }

        /// <summary>
        /// Returns one page of DVDs, ten per page, along with the pager links and the total row
        /// count.
        /// </summary>
        public ActionResult Pesquisar()
        {
            ViewData["Title"] = "Lista de Filmes";
            ViewData["Message"] = "";
            string pagina = "";
            try
            {
                pagina = Request.QueryString["pagina"];
            }
            catch (Exception)
            {
                pagina = null;
            }
            
            // A missing or empty pagina means page 1. Any other value must be an integer, or
            // int.Parse throws and the request fails.
            int nPage = string.IsNullOrEmpty(pagina) ? 1 : int.Parse(pagina);
            int totalRow = Locadora.BLL.DvdBLL.GetTotalDvds();
            MvcMembership.Helpers.Pagination pagination = new MvcMembership.Helpers.Pagination(true);
            pagination.BaseUrl = "/Filme/Pesquisar/";
            pagination.TotalRows = totalRow;
            pagination.CurPage = nPage;
            // PerPage must be set here because both GetPageLinks and the offset below read it.
            pagination.PerPage = 10;
            pagination.PrevLink = "<<";
            pagination.NextLink = ">>";

            string links = pagination.GetPageLinks();

            // The page number becomes a zero-based row offset. For example, page 3 gives (3 - 1) *
            // 10 = 20, so rows 21 to 30 are fetched.
            int offset = (nPage - 1) * pagination.PerPage;
            int limit = pagination.PerPage;
            List<Locadora.TOB.TB_DVD> dvds = Locadora.BLL.DvdBLL.GetDvds(offset, limit);

            // The view reads these keys as "users" and "totalUsers", even though they hold DVDs.
            ViewData["totalUsers"] = totalRow;
            ViewData["users"] = dvds;
            ViewData["pageLinks"] = links;
            
            return View();
        }

        /// <summary>
        /// Fills the edit form from the stored DVD. It also shows any error message left in
        /// TempData by an earlier redirect.
        /// </summary>
        public ActionResult Editar(decimal id)
        {
            InsertError error = TempData["error"] as InsertError;
            if (error != null)
            {
                ViewData["ErrorMessage"] = error.ErrorMessage;
            }

            Locadora.TOB.TB_DVD objDvd = Locadora.BLL.DvdBLL.Listar(id);
            ViewData["Id"] = objDvd.CO_SEQ_DVD;
            ViewData["Titulo"] = objDvd.DS_TITULO;
            ViewData["Ator"] = objDvd.DS_ATOR_PRINCIPAL;
            ViewData["Diretor"] = objDvd.DS_DIRETOR;
            ViewData["Duracao"] = objDvd.NU_DURACAO;
            ViewData["Nota"] = objDvd.NU_NOTA;
            ViewData["Sinopse"] = objDvd.DS_SINOPSE;
            ViewData["UrlTraler"] = objDvd.DS_URL_TRAILER;

            // Popula dropdown de Tipo de Dvd
            List<Locadora.TOB.TB_TIPO_DVD> tipos = Locadora.BLL.TipoDvdBLL.Listar();
            // The fourth argument selects the DVD's current type. It is passed as a string so that
            // it matches the text of the option values.
            ViewData["Tipo"] = new SelectList(tipos, "CO_SEQ_TIPO_DVD", "DS_TIPO", objDvd.CO_TIPO_DVD.ToString());

            // Popula dropdown de genero
            List<Locadora.TOB.GeneroTOB> generos = Locadora.TOB.GeneroTOB.GetGeneros();
            ViewData["Genero"] = new SelectList(generos, "CO_GENERO", "DS_GENERO", objDvd.CO_GENERO.ToString());

            return View();
        }

        /// <summary>
        /// The edit form posts here. The returned string is the response body: either a success
        /// text or the reason the update was refused.
        /// </summary>
        public string Edit(decimal id, string titulo, string ator, string diretor, string duracao, string nota, string ddlTipo, string ddlgenero, string sinopse, string urlTraler)
        {
            try
            {
                // Each missing or invalid field adds a "<br>"-terminated label. An unchanged
                // "<br>" therefore means every check passed.
                string nErros = "<br>";

                if (String.IsNullOrEmpty(id.ToString()))
                {
                    nErros += "Usuário;<br>";
                }
                if (String.IsNullOrEmpty(titulo))
                {
                    nErros += "Título;<br>";
                }
                if (String.IsNullOrEmpty(duracao))
                {
                    nErros += "Duração;<br>";
                }
                else
                {
                    decimal valorDuracao = new decimal(0);
                    // TryParse only validates the text here; the stored value is parsed again
                    // further down.
                    if (!decimal.TryParse(duracao, out valorDuracao))
                    {
                        nErros += "Duração não possue valor válido;<br>";
                    }
                }
                if (String.IsNullOrEmpty(nota))
                {
                    nErros += "Nota;<br>";
                }
                else
                {
                    try
                    {
                        // A nota that parses but lies outside 1 to 5 is reported as out of range.
                        // Text that fails to parse ends in the catch instead.
                        if (int.Parse(nota) < 1 || int.Parse(nota) > 5)
                            nErros += "Nota fora do intervalo;<br>";
                    }
                    catch (Exception)
                    {
                        // The raw input is HTML-encoded because the message is returned as markup,
                        // next to the "<br>" tags.
                        nErros += "Nota " + HttpUtility.HtmlEncode(nota) + " fora do intervalo;<br>";
                    }

                }
                if (String.IsNullOrEmpty(ddlTipo))
                {
                    nErros += "Tipo;<br>";
                }
                if (String.IsNullOrEmpty(ddlgenero))
                {
                    nErros += "Gênero;<br>";
                }
                if (String.IsNullOrEmpty(sinopse))
                {
                    nErros += "Sinopse;<br>";
                }
                if (String.IsNullOrEmpty(urlTraler))
                {
                    nErros += "Trailer;<br>";
                }

                if (nErros != "<br>")
                {
                    // The single-string constructor treats nErros as the parameter name. The
                    // ex.Message returned by the catch therefore shows the standard null-argument
                    // text followed by the list of fields.
                    throw new ArgumentNullException(nErros);
                }

                // The DVD is reloaded from storage, so ownership is checked against the saved
                // CO_PROPRIETARIO rather than anything the form posted.
                Locadora.TOB.TB_DVD objDvd = Locadora.BLL.DvdBLL.Listar(id);
                if (objDvd.CO_PROPRIETARIO != UsuarioAtual())
                    throw new Exception("Somente o proprietário pode alterar o filme.");
                objDvd.DS_TITULO = titulo;
                objDvd.DS_ATOR_PRINCIPAL = ator;
                objDvd.DS_DIRETOR = diretor;
                // Commas are changed to periods before parsing. For example, "120,5" is handed to
                // decimal.Parse as "120.5".
                objDvd.NU_DURACAO = decimal.Parse(duracao != "" ? duracao.Replace(',', '.') : "0");
                objDvd.NU_NOTA = int.Parse(nota != "" ? nota : "0");
                // ddlTipo and ddlgenero must be integers. A FormatException here is caught below
                // and its message returned.
                objDvd.CO_TIPO_DVD = int.Parse(ddlTipo);
                objDvd.CO_GENERO = int.Parse(ddlgenero);
                objDvd.DS_SINOPSE = sinopse;
                objDvd.DS_URL_TRAILER = urlTraler;

                Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL(objDvd);
                objBLL.Update();

                return "Alterado com sucesso!";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds the empty create form with the type and genre dropdowns.
        /// </summary>
        public ActionResult Cadastrar()
        {
            ViewData["Title"] = "Cadastrar Filmes";

            List<Locadora.TOB.TB_TIPO_DVD> tipos = Locadora.BLL.TipoDvdBLL.Listar();
            List<Locadora.TOB.GeneroTOB> generos = Locadora.TOB.GeneroTOB.GetGeneros();

            InsertError error = TempData["error"] as InsertError;
            
            // The dropdown lists go into ViewData only when TempData holds no InsertError.
            if (error == null)
            {
                ViewData["Tipo"] = new SelectList(tipos, "CO_SEQ_TIPO_DVD", "DS_TIPO");
                ViewData["Genero"] = new SelectList(generos, "CO_GENERO", "DS_GENERO");
            }
          
            return View();
        }

        /// <summary>
        /// The create form posts here. The response is a success text or the validation or
        /// exception message.
        /// </summary>
        public string Cadastra(string coUsuario, string titulo, string ator, string diretor, string duracao, string nota, string tipo, string genero, string sinopse, string urlTrailer)
        {
            try
            {
                string nErros = "<br>";

                // coUsuario is only checked for presence. The owner saved on the DVD comes from
                // UsuarioAtual further down.
                if (String.IsNullOrEmpty(coUsuario))
                {
                    nErros += "Usuário;<br>";
                }
                if (String.IsNullOrEmpty(titulo))
                {
                    nErros += "Título;<br>";
                }
                if (String.IsNullOrEmpty(duracao))
                {
                    nErros += "Duração;<br>";
                }
                else
                {
                    decimal valorDuracao = new decimal(0);
                    if (!decimal.TryParse(duracao, out valorDuracao))
                    {
                        nErros += "Duração não possue valor válido;<br>";
                    }
                }
                if (String.IsNullOrEmpty(nota))
                {
                    nErros += "Nota;<br>";
                }
                else
                {
                    try
                    {
                        if (int.Parse(nota) < 1 || int.Parse(nota) > 5)
                            nErros += "Nota fora do intervalo;<br>";
                    }
                    catch (Exception)
                    {
                        nErros += "Nota " + HttpUtility.HtmlEncode(nota) + " fora do intervalo;<br>";
                    }

                }
                if (String.IsNullOrEmpty(tipo))
                {
                    nErros += "Tipo;<br>";
                }
                if (String.IsNullOrEmpty(genero))
                {
                    nErros += "Gênero;<br>";
                }

                if (nErros != "<br>")
                {
                    throw new ArgumentNullException(nErros);
                }

                // Only fields that passed the checks above reach this point, so the tipo and
                // genero parses below receive non-empty text.
                Locadora.TOB.TB_DVD objDvd = new Locadora.TOB.TB_DVD();
                objDvd.DS_TITULO = titulo;
                objDvd.DS_ATOR_PRINCIPAL = ator;
                objDvd.DS_DIRETOR = diretor;
                objDvd.NU_DURACAO = decimal.Parse(duracao != "" ? duracao.Replace(',', '.') : "0");
                objDvd.NU_NOTA = int.Parse(nota != "" ? nota : "0");
                objDvd.CO_TIPO_DVD = int.Parse(tipo);
                objDvd.CO_PROPRIETARIO = UsuarioAtual();
                // A new title starts with a count of 1. Devolve uses this count to weight the
                // average rating.
                objDvd.NU_QUANTIDADE = 1;
                objDvd.CO_GENERO = int.Parse(genero);
                objDvd.DS_SINOPSE = sinopse;
                objDvd.DS_URL_TRAILER = urlTrailer;

                Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL(objDvd);
                objBLL.Inserir();

                return "Cadastrado com sucesso!";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Shows a DVD's detail page with a button to request it, or to reserve it if it is already
        /// out on loan.
        /// </summary>
        public ActionResult Locacao(string id)
        {
            InsertError error = TempData["error"] as InsertError;
            if (error != null)
            {
                ViewData["ErrorMessage"] = error.ErrorMessage;
            }

            // A null id returns the user to the list. A non-numeric id makes decimal.Parse throw,
            // and zero or negative values also redirect.
            if (id == null || decimal.Parse(id) <= 0)
            {
                return RedirectToAction("Pesquisar");
            }

            ViewData["Title"] = "Locar Filme";
            ViewData["Message"] = "Locação de Filmes!";
            Locadora.TOB.TB_DVD objDvd = Locadora.BLL.DvdBLL.Listar(decimal.Parse(id));

            ViewData["Id"] = objDvd.CO_SEQ_DVD;
            ViewData["Titulo"] = objDvd.DS_TITULO;
            ViewData["Ator"] = objDvd.DS_ATOR_PRINCIPAL;
            ViewData["Diretor"] = objDvd.DS_DIRETOR;
            ViewData["Duracao"] = objDvd.NU_DURACAO;
            ViewData["Nota"] = objDvd.NU_NOTA;
            ViewData["Tipo"] = objDvd.TB_TIPO_DVD.DS_TIPO;
            ViewData["Sinopse"] = objDvd.DS_SINOPSE;
            ViewData["UrlTraler"] = objDvd.DS_URL_TRAILER;
            ViewData["TextoSubmit"] = "Solicitar";
            // The default situation is Solicitado. The view posts it back to Locar, which uses it
            // to choose between renting and reserving.
            ViewData["Situacao"] = (int)Enumeracao.SituacaoLocacao.Solicitado;

            Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL();

            // A DVD already out on loan switches the situation to Reserva and relabels the button.
            if (objDvd.FL_LOCADO)
            {
                ViewData["Situacao"] = (int)Enumeracao.SituacaoLocacao.Reserva; //locado
                ViewData["TextoSubmit"] = "Reservar";
            }
            
            // If the DVD has no trailer URL, a video is looked up by title. Otherwise the stored
            // URL is turned into an embedded player.
            if (objDvd.DS_URL_TRAILER == null)
            {
                ViewData["YouTube"] = objBLL.GetYouTubeVideo(objDvd.DS_TITULO);
            }
            else
            {
                ViewData["YouTube"] = objBLL.EmbedVideo(objDvd.DS_URL_TRAILER);
            }

            return View();
        }

        /// <summary>
        /// Looks a DVD up by title and sends the browser to its Locacao page.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult LocacaoNome(string nome)
        {
            InsertError error = TempData["error"] as InsertError;
            if (error != null)
            {
                ViewData["ErrorMessage"] = error.ErrorMessage;
            }

            // A null or empty title returns the user to the list.
            if (nome == null || nome == string.Empty)
            {
                return RedirectToAction("Pesquisar");
            }

            ViewData["Title"] = "Locar Filme";
            ViewData["Message"] = "Locação de Filmes!";
            Locadora.TOB.TB_DVD objDvd = Locadora.BLL.DvdBLL.Listar(nome);

            // The DVD key is appended to the action name so that it reaches Locacao in the
            // redirect.
            return RedirectToAction("Locacao/" + objDvd.CO_SEQ_DVD.ToString());
        }

        /// <summary>
        /// Marks the DVD as lent and asks DvdBLL to rent or reserve it, passing the owner's and
        /// requester's names and emails.
        /// </summary>
        public string Locar(decimal id, string coUsuario, int situacao)
        {
            try
            {
                // The posted coUsuario is replaced with the signed-in member's key.
                coUsuario = UsuarioAtual();
                Locadora.TOB.TB_DVD objDVD = Locadora.BLL.DvdBLL.Listar(id);
                objDVD.FL_LOCADO = true;

                Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL(objDVD);
                Locadora.TOB.UsuarioTOB usuarioDono = new Locadora.TOB.UsuarioTOB();
                Locadora.TOB.UsuarioTOB usuarioSolicitante = new Locadora.TOB.UsuarioTOB();

                usuarioDono.CO_USUARIO = objDVD.CO_PROPRIETARIO;
                // CO_PROPRIETARIO must be GUID text, or new Guid throws and its message becomes
                // the response. If no member has that key, GetUser returns null and reading
                // UserName throws.
                usuarioDono.DS_NOME = Membership.GetUser(new Guid(objDVD.CO_PROPRIETARIO)).UserName;
                usuarioDono.DS_EMAIL = Membership.GetUser(new Guid(objDVD.CO_PROPRIETARIO)).Email;

                usuarioSolicitante.CO_USUARIO = coUsuario;
                usuarioSolicitante.DS_NOME = Membership.GetUser(new Guid(coUsuario)).UserName;
                usuarioSolicitante.DS_EMAIL = Membership.GetUser(new Guid(coUsuario)).Email;

                // Any situation other than Reserva is treated as a rental request.
                if (situacao != (int)Enumeracao.SituacaoLocacao.Reserva) //locado
                    objBLL.AlugarFilme(usuarioDono, usuarioSolicitante);
                else
                    objBLL.ReservarFilme(usuarioDono, usuarioSolicitante);

                return "Sua solicitação de empréstimo foi enviada com sucesso!"; 
            }
            catch (Exception ex)
            {
                return ex.Message; 
            }
        }

        /// <summary>
        /// Lists the current member's loans. The list is the view's model, and ViewData carries its
        /// count.
        /// </summary>
        public ActionResult Devolucao()
        {
            InsertError error = TempData["error"] as InsertError;
            if (error != null)
            {
                ViewData["ErrorMessage"] = error.ErrorMessage;
            }

            string currentUser = HttpContext.User.Identity.Name;
            MembershipUser user = Membership.GetUser(currentUser);

            ViewData["Title"] = "Devolver Filme";

            List<Locadora.TOB.LocacaoTOB> locacoes = Locadora.BLL.LocacaoBLL.IqueryableListarLocadoByUsuario(user.ProviderUserKey.ToString());
            // A null list is shown as a count of 0.
            ViewData["totalUsers"] = locacoes != null ? locacoes.Count : 0;
            
            return View(locacoes);
        }

        /// <summary>
        /// Fills the return form for one loan. The DVD's current rating and count are posted back
        /// to Devolve.
        /// </summary>
        public ActionResult Devolver(decimal id, decimal coLocacao)
        {
            InsertError error = TempData["error"] as InsertError;
            if (error != null)
            {
                ViewData["ErrorMessage"] = error.ErrorMessage;
            }

            ViewData["Title"] = "Devolver Filme";
            Locadora.TOB.TB_DVD objDvd = Locadora.BLL.DvdBLL.Listar(id);

            ViewData["Id"] = objDvd.CO_SEQ_DVD;
            ViewData["Titulo"] = objDvd.DS_TITULO;
            ViewData["Ator"] = objDvd.DS_ATOR_PRINCIPAL;
            ViewData["Diretor"] = objDvd.DS_DIRETOR;
            ViewData["Duracao"] = objDvd.NU_DURACAO;
            ViewData["Nota"] = objDvd.NU_NOTA;
            ViewData["Tipo"] = objDvd.CO_TIPO_DVD;
            ViewData["CoLocacao"] = coLocacao;
            ViewData["Quantidade"] = objDvd.NU_QUANTIDADE; 

            return View();
        }

        /// <summary>
        /// Records a return. It folds the new grade into the DVD's average, clears the lent flag
        /// and stores the comment. On failure it goes back to the form.
        /// </summary>
        public ActionResult Devolve(decimal id, string comentario, string nota, string coUsuario, string notaAtual, decimal coLocacao, int quantidade)
        {
            try
            {
                coUsuario = UsuarioAtual();
                // Only the member who holds the loan may return it; the check reads the stored
                // loan, not the form.
                if (Locadora.BLL.LocacaoBLL.Listar(coLocacao).CO_USUARIO != coUsuario)
                    throw new Exception("Somente quem pegou o filme pode devolvê-lo.");
                Locadora.TOB.TB_DVD objDVD = new Locadora.TOB.TB_DVD();
                objDVD.CO_SEQ_DVD = id;
                // "/" characters are replaced with spaces before parsing. The new grade is then
                // averaged with the old one weighted by quantidade, using integer division. For
                // example, grade 4, current 3 and quantidade 2 give (4 + 3 * 2) / 3 = 3.
                objDVD.NU_NOTA = (int.Parse(nota.Replace('/', ' ')) + int.Parse(notaAtual) * quantidade) / (quantidade + 1);
                objDVD.FL_LOCADO = false;
                // Each return adds one to the count, so the next average gives the current rating
                // one more unit of weight.
                objDVD.NU_QUANTIDADE = quantidade + 1;

                Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL(objDVD);

                objBLL.Devolver(comentario, coUsuario, coLocacao);

                return RedirectToAction("Pesquisar");

            }
            catch (Exception ex)
            {
                InsertError error = new InsertError();
                error.ErrorMessage = ex.Message;
                // TempData carries the message across the redirect, and Devolver puts it into
                // ViewData on the next request.
                TempData["error"] = error;
                return RedirectToAction("Devolver", new { id = id, coLocacao = coLocacao });
            }
            
        }

        /// <summary>
        /// Cancels a loan request on behalf of the member who made it. The outcome goes to
        /// TempData, and the action redirects to the return list.
        /// </summary>
        public ActionResult Cancelar(decimal id, decimal coLocacao)
        {
            InsertError error = TempData["error"] as InsertError;
            try
            {
                if (error != null)
                {
                    ViewData["ErrorMessage"] = error.ErrorMessage;
                }

                Locadora.BLL.LocacaoBLL objBLL = new Locadora.BLL.LocacaoBLL();
                if (Locadora.BLL.LocacaoBLL.Listar(coLocacao).CO_USUARIO != UsuarioAtual())
                    throw new Exception("Somente quem solicitou pode cancelar a solicitação.");
                objBLL.Cancelar(id, coLocacao);

                return RedirectToAction("Devolucao");

            }
            catch (Exception ex)
            {
                InsertError errorEx = new InsertError();
                errorEx.ErrorMessage = ex.Message;
                TempData["error"] = errorEx;
                return RedirectToAction("Devolucao");
            }
        }

        /// <summary>
        /// Lists one DVD's comments, fifteen per page. The DVD id is part of the pager's base URL
        /// so that page links stay on the same film.
        /// </summary>
        public ActionResult Comentario(decimal id)
        {
            string pagina = "";
            try
            {
                pagina = Request.QueryString["pagina"];
            }
            catch (Exception)
            {
                pagina = null;
            }
            
            int nPage = string.IsNullOrEmpty(pagina) ? 1 : int.Parse(pagina);
            int totalRow = Locadora.BLL.ComentarioBLL.GetTotalComentarios(id);
            MvcMembership.Helpers.Pagination pagination = new MvcMembership.Helpers.Pagination(true);
            pagination.BaseUrl = "/Filme/Comentario/" + id;
            pagination.TotalRows = totalRow;
            pagination.CurPage = nPage;
            pagination.PerPage = 15;
            pagination.PrevLink = "<<";
            pagination.NextLink = ">>";

            string links = pagination.GetPageLinks();

            // For example, page 2 with 15 per page gives offset 15 and limit 15.
            int offset = (nPage - 1) * pagination.PerPage;
            int limit = pagination.PerPage;
            List<Locadora.TOB.TB_COMENTARIO> comentarios = Locadora.BLL.ComentarioBLL.GetComentarios(offset, limit, id);

            ViewData["title"] = "Pagination in Asp.Net Mvc";
            ViewData["totalUsers"] = totalRow;
            ViewData["users"] = comentarios;
            ViewData["pageLinks"] = links;

            return View();
        }

        /// <summary>
        /// Lists, ten per page, the requests addressed to the signed-in member. The count and the
        /// page are both keyed by that member's ProviderUserKey.
        /// </summary>
        public ActionResult Solicitacao()
        {
            string currentUser = HttpContext.User.Identity.Name;
            // GetUser returns null for a name with no member, and the ProviderUserKey reads below
            // would then throw.
            MembershipUser user = Membership.GetUser(currentUser);

            ViewData["Title"] = "Filme(s) Solicitado(s)";
            
            string pagina = "";
            try
            {
                pagina = Request.QueryString["pagina"];
            }
            catch (Exception)
            {
                pagina = null;
            }

            int nPage = string.IsNullOrEmpty(pagina) ? 1 : int.Parse(pagina);
            int totalRow = Locadora.BLL.LocacaoBLL.GetTotalLocacoes(user.ProviderUserKey.ToString());
            MvcMembership.Helpers.Pagination pagination = new MvcMembership.Helpers.Pagination(true);
            pagination.BaseUrl = "/Filme/Solicitacao";
            pagination.TotalRows = totalRow;
            pagination.CurPage = nPage;
            pagination.PerPage = 10;
            pagination.PrevLink = "<<";
            pagination.NextLink = ">>";

            string links = pagination.GetPageLinks();

            int offset = (nPage - 1) * pagination.PerPage;
            int limit = pagination.PerPage;
            List<Locadora.TOB.LocacaoTOB> locacoes = Locadora.BLL.LocacaoBLL.IqueryableListarSolicitadoParaUsuario(offset, limit, user.ProviderUserKey.ToString());

            ViewData["title"] = "DVD Share:: Solicitados";
            ViewData["totalUsers"] = totalRow;
            ViewData["users"] = locacoes;
            ViewData["pageLinks"] = links;
           
            return View();
        }

        /// <summary>
        /// Lets the DVD's owner approve a request, then returns to the request list with any error
        /// placed in TempData.
        /// </summary>
        public ActionResult Aprovar(decimal id, decimal coLocacao)
        {
            InsertError error = TempData["error"] as InsertError;
            try
            {
                if (error != null)
                {
                    ViewData["ErrorMessage"] = error.ErrorMessage;
                }

                Locadora.BLL.LocacaoBLL objBLL = new Locadora.BLL.LocacaoBLL();
                // The owner is read from the stored DVD, so only its owner gets past this check.
                if (Locadora.BLL.DvdBLL.Listar(id).CO_PROPRIETARIO != UsuarioAtual())
                    throw new Exception("Somente o proprietário pode aprovar a solicitação.");
                objBLL.Aprovar(id, coLocacao);

                return RedirectToAction("Solicitacao");

            }
            catch (Exception ex)
            {
                InsertError errorEx = new InsertError();
                errorEx.ErrorMessage = ex.Message;
                TempData["error"] = errorEx;
                return RedirectToAction("Solicitacao");
            }
        }

        /// <summary>
        /// Lets the owner refuse a request. It loads both members so that LocacaoBLL receives their
        /// names and emails.
        /// </summary>
        public ActionResult NaoAprovar(decimal id, decimal coLocacao)
        {
            InsertError error = TempData["error"] as InsertError;
            try
            {
                if (error != null)
                {
                    ViewData["ErrorMessage"] = error.ErrorMessage;
                }

                Locadora.BLL.LocacaoBLL objBLL = new Locadora.BLL.LocacaoBLL();

                Locadora.TOB.TB_DVD objDVD = Locadora.BLL.DvdBLL.Listar(id);
                if (objDVD.CO_PROPRIETARIO != UsuarioAtual())
                    throw new Exception("Somente o proprietário pode negar a solicitação.");

                Locadora.TOB.UsuarioTOB usuarioDono = new Locadora.TOB.UsuarioTOB();
                Locadora.TOB.UsuarioTOB usuarioSolicitante = new Locadora.TOB.UsuarioTOB();

                usuarioDono.CO_USUARIO = objDVD.CO_PROPRIETARIO;
                usuarioDono.DS_NOME = Membership.GetUser(new Guid(objDVD.CO_PROPRIETARIO)).UserName;
                usuarioDono.DS_EMAIL = Membership.GetUser(new Guid(objDVD.CO_PROPRIETARIO)).Email;

                // The requester is taken from the stored loan, not from the form.
                Locadora.TOB.TB_LOCACAO objLOCACAO = Locadora.BLL.LocacaoBLL.Listar(coLocacao);
                usuarioSolicitante.CO_USUARIO = objLOCACAO.CO_USUARIO;
                usuarioSolicitante.DS_NOME = Membership.GetUser(new Guid(objLOCACAO.CO_USUARIO)).UserName;
                usuarioSolicitante.DS_EMAIL = Membership.GetUser(new Guid(objLOCACAO.CO_USUARIO)).Email;

                objBLL.NaoAprovar(id, coLocacao, usuarioDono, usuarioSolicitante);

                return RedirectToAction("Solicitacao");

            }
            catch (Exception ex)
            {
                InsertError errorEx = new InsertError();
                errorEx.ErrorMessage = ex.Message;
                TempData["error"] = errorEx;
                return RedirectToAction("Solicitacao");
            }
        }

        /// <summary>
        /// Returns IMDb title matches as JSON, for the create form to look up a film.
        /// </summary>
        public JsonResult ListaFilmeIMDB(string titulo)
        {
            Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL();
            List<IMDbLink> filmes = objBLL.GetListaFilmeIMDB(titulo);
            return Json(filmes);
        }

        /// <summary>
        /// Returns the IMDb details behind one title URL as JSON.
        /// </summary>
        public JsonResult GetInfoFilmeIMDB(string urlFilme)
        {
            Locadora.BLL.DvdBLL objBLL = new Locadora.BLL.DvdBLL();
            IMDbTitle titulo = objBLL.GetInfoFilmeIMDB(urlFilme);
            return Json(titulo);
        }

        /// <summary>
        /// Shows the ratings a member has received, fifteen per page, with the share of positive
        /// and negative ratings.
        /// </summary>
        public ActionResult Classificacao(string id)
        {
            ViewData["Id"] = id;

            string pagina = "";
            try
            {
                pagina = Request.QueryString["pagina"];
            }
            catch (Exception)
            {
                pagina = null;
            }

            int nPage = string.IsNullOrEmpty(pagina) ? 1 : int.Parse(pagina);
            int totalRow = Locadora.BLL.ClassificacaoBLL.GetTotalClassificacao(id);
            int totalRowPos = Locadora.BLL.ClassificacaoBLL.GetTotalClassificacaoPos(id);
            int totalRowNeg = Locadora.BLL.ClassificacaoBLL.GetTotalClassificacaoNeg(id);

            MvcMembership.Helpers.Pagination pagination = new MvcMembership.Helpers.Pagination(true);
            pagination.BaseUrl = "/Filme/Classificacao/" + id;
            pagination.TotalRows = totalRow;
            pagination.CurPage = nPage;
            pagination.PerPage = 15;
            pagination.PrevLink = "Prev";
            pagination.NextLink = "Next";

            string links = pagination.GetPageLinks();

            int offset = (nPage - 1) * pagination.PerPage;
            int limit = pagination.PerPage;
            List<Locadora.TOB.TB_CLASSIFICACAO> classificacoes = Locadora.BLL.ClassificacaoBLL.GetClassificacao(offset, limit, id);

            ViewData["title"] = "Pagination in Asp.Net Mvc";
            ViewData["totalUsers"] = totalRow;
            ViewData["users"] = classificacoes;
            ViewData["pageLinks"] = links;
            // Both shares are whole percentages from integer division. For example, 3 positive
            // ratings out of 8 give 300 / 8 = 37. A zero count short-circuits to 0.
            ViewData["Positiva"] = totalRowPos == 0 ? 0 : (totalRowPos * 100) / totalRow;
            ViewData["Negativa"] = totalRowNeg == 0 ? 0 : (totalRowNeg * 100) / totalRow;

            return View();
        }

        /// <summary>
        /// Shows the form for rating a member after a loan. The id, title and loan key are passed
        /// through ViewData.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult Classificar(string id, decimal coLocacao, string titulo)
        {
            InsertError error = TempData["error"] as InsertError;
            if (error != null)
            {
                ViewData["ErrorMessage"] = error.ErrorMessage;
            }

            ViewData["Title"] = "Classificação de Locador";

            ViewData["Id"] = id;
            ViewData["Titulo"] = titulo;
            ViewData["CoLocacao"] = coLocacao;

            return View();
        }

        /// <summary>
        /// The rating form posts here and receives a success text or the validation or exception
        /// message.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        [ActionName("Classifica")]
        public string Classifica(string id, string tipo, string comentario, string coUsuario, decimal coLocacao)
        {
            try
            {
                string nErros = "<br>";

                // coUsuario must be present, but the stored rating records only the rated member,
                // id.
                if (String.IsNullOrEmpty(coUsuario))
                {
                    nErros += "Usuário qualificador faltando;<br>";
                }
                if (String.IsNullOrEmpty(id))
                {
                    nErros += "Usuário qualificado faltando;<br>";
                }
                if (String.IsNullOrEmpty(comentario))
                {
                    nErros += "Comentário;<br>";
                }
                if (String.IsNullOrEmpty(tipo))
                {
                    nErros += "Tipo;<br>";
                }
                if (coLocacao <= 0)
                {
                    nErros += "Código da locação faltando;<br>";
                }

                if (nErros != "<br>")
                {
                    throw new ArgumentNullException(nErros);
                }

                Locadora.TOB.TB_CLASSIFICACAO objClassificacao = new Locadora.TOB.TB_CLASSIFICACAO();
                objClassificacao.CO_LOCACAO = coLocacao;
                objClassificacao.DS_COMENTARIO = comentario;
                // After "/" characters become spaces and the text is trimmed, only "0" counts as
                // negative. Any other value, such as "1", is stored as positive.
                objClassificacao.TP_CLASSIFICACAO = tipo.Replace('/', ' ').Trim() == "0" ? false : true;                
                objClassificacao.GD_USUARIO = id;
                objClassificacao.DT_CADASTRO = DateTime.Today;

                Locadora.BLL.ClassificacaoBLL objBLL = new Locadora.BLL.ClassificacaoBLL(objClassificacao);
                objBLL.Inserir();

                return "Qualificação efetuada!";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private InsertError error = new InsertError();

        // The signed-in member's key; a coUsuario posted by the page is not trusted to be it.
        private string UsuarioAtual()
        {
            // If no member matches the signed-in name, GetUser returns null and this line throws.
            // Callers that catch exceptions return or store that message.
            return Membership.GetUser(HttpContext.User.Identity.Name).ProviderUserKey.ToString();
        }
    }
}
