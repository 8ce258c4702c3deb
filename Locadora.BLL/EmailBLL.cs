using System.Net.Mail;

namespace Locadora.BLL
{
    public class EmailBLL
    {
        /// <summary>
        /// Sends through the SMTP server named in the application's system.net/mailSettings.
        /// </summary>
        public void SpeedMail(string from, string to, string subject, string body)
        {
            using (SmtpClient smtp = new SmtpClient())
            {
                smtp.Send(new MailMessage(from, to, subject, body));
            }
        }
    }
}
