/*
 * Sends an HTML email to one recipient over SMTP with SSL, using a fixed sender, port and login
 * name, plus a host and password read from environment variables. EmailUser starts the whole
 * build-and-send on a background task and returns without waiting for delivery.
 */
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ServiceTerminator1
{
    class EmailWrapper
    {
        public void EmailUser(string SendToAddress, string Subject, string Content)
        {
            try
            {
                // The message and client are created and disposed inside the task, so neither is
                // used after the send finishes.
                Task.Factory.StartNew(() =>
                {
                    using (var tempMessage = new MailMessage())
                    {
                        tempMessage.From = new MailAddress(EmailFromAddress);
                        tempMessage.To.Add(SendToAddress);

                        tempMessage.Subject = Subject;

                        tempMessage.Body = Content;
                        // Content is sent as HTML, so callers pass markup rather than plain text.
                        tempMessage.IsBodyHtml = true;

                        using (var sender = new SmtpClient(
                            EmailSMTPClient,
                            EmailPort))
                        {

                            // With default credentials off, the client logs in with the account
                            // set on the next line.
                            sender.UseDefaultCredentials = false;
                            sender.Credentials = new System.Net.NetworkCredential(
                                    EmailNetworkCredentialsAddress,
                                    EmailNetworkCredentialsPassword);

                            sender.EnableSsl = true;

                            sender.Send(tempMessage);
                        }
                    }
                });
            }
            catch
            {
            }
        }
        
        string EmailFromAddress =               "no-reply@mailer.example";
        /// <summary>
        /// The environment variable wins when set; the built-in host is used only when it is
        /// missing.
        /// </summary>
        string EmailSMTPClient =                System.Environment.GetEnvironmentVariable("EmailSMTPClient") ?? "just125.justhost.com";
        string EmailNetworkCredentialsAddress = "no-reply@mailer.example";
        string EmailNetworkCredentialsPassword= System.Environment.GetEnvironmentVariable("EmailNetworkCredentialsPassword");
        int    EmailPort = 587;
    }
}
