namespace MvcMembership.Controllers
{
    /// <summary>
    /// An error message handed through TempData["error"] to the screen a request redirects to.
    /// </summary>
    public class InsertError
    {
        public string ErrorMessage { get; set; }
    }
}
