/*
 * Builds identity messages for welcome, activation, invitation and exception emails and passes
 * each one to EmailService. EmailService turns the message into a SendGrid message and delivers it
 * through the SendGrid Web transport. EmailManager is a process-wide singleton that holds one
 * EmailService, created in its private constructor. The activation and invitation bodies come from
 * HTML templates downloaded from the files base setting, and the welcome body comes from a
 * template file read from disk. Placeholders in the templates are filled with string Replace, and
 * the same body is sent as both plain text and HTML.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Net.Mail;
using System.Diagnostics;
using Microsoft.AspNet.Identity;
using SendGrid;

namespace Evrifen
{
    /// <summary>
    /// Reachable only through Instance, because the constructor is private; the instance and the
    /// two template settings below are created once, when the type is first used.
    /// </summary>
    public sealed class EmailManager
    {

        public static EmailManager Instance { get; } = new EmailManager();

        private readonly EmailService _emailService;

        /// <summary>
        /// Where the templates are: the settings CINEBOT_FILES_URL (welcome.html, invitation.html)
        /// and CINEBOT_WELCOME_TEMPLATE.
        /// </summary>
        private static readonly string FilesUrl =
            Environment.GetEnvironmentVariable("CINEBOT_FILES_URL") ?? "http://bot.example/Files/";
        /// <summary>
        /// Like FilesUrl, this is read from the environment once at type initialisation, so
        /// changing the variable later has no effect on a running process.
        /// </summary>
        private static readonly string WelcomeTemplate =
            Environment.GetEnvironmentVariable("CINEBOT_WELCOME_TEMPLATE") ??
            @"\\files.example\Shared\Belnevan\Production\Reporting\html\welcometobelnevan.html";

        private EmailManager()
        {
            _emailService = new EmailService();
        }
        
        /// <summary>
        /// The template is read synchronously, so a missing file throws to the caller, but the send
        /// task is not awaited, so the method returns before delivery and a failed send is not
        /// reported here.
        /// </summary>
        public void SendWelcomeEmail(string email, string username)
        {
            var msg = GetWelcomeMessage(email, username);
            _emailService?.SendAsync(msg);
        }

        /// <summary>
        /// Returns as soon as the send has started, without waiting for delivery.
        /// </summary>
        public void SendException(string email, string exception)
        {
            var message = new IdentityMessage
            {
                Destination = email,
                Subject = "Exception",
                Body = exception,
            };

            _emailService.SendAsync(message);
        }

        /// <summary>
        /// Callers await the returned task to see a failed download or send. The template download
        /// runs synchronously, and only the send is awaited.
        /// </summary>
        public async Task SendActivateEmailMessage(Common.SharedObject.Conversation.UserConversations user)
        {
            IdentityMessage message = new IdentityMessage
            {
                Destination = user.Email.Email,
                Subject = $"{user.GetName()}: Activer votre email‏",
            };

            using (var client = new WebClient())
            {
                // String.Replace swaps every occurrence of {userid}, and a template without that
                // placeholder is sent unchanged.
                message.Body = client.DownloadString(FilesUrl + "welcome.html")
                                            .Replace("{userid}", user.Id);
            }

            await _emailService.SendAsync(message);
        }

        private static IdentityMessage GetWelcomeMessage(string email, string username)
        {
            var msg = new IdentityMessage()
            {
                Destination = email,
                Subject = $"{username}, Welcome to Belnevan"
            };

            // The username is HTML-encoded because the body is sent as HTML; for example "A&B" is
            // inserted as "A&amp;B".
            msg.Body = System.IO.File.ReadAllText(WelcomeTemplate)
                .Replace("{username}", WebUtility.HtmlEncode(username));
            return msg;
        }

        public async Task SendInviteEmailMessage(Common.SharedObject.Conversation.UserConversations user, string email)
        {
            IdentityMessage message = new IdentityMessage
            {
                Destination = email,
            };

            var inviterName = user.GetName();
            // This name is taken from the invited address, not from the inviting user, and it is
            // used both in the subject and for {username} in the body.
            var senderName = Service.Utilities.Utility.GetUserNameOfEmail(email);
            message.Subject = $"{senderName}: {inviterName} vous invite à rejoindre Evrifen‏";
            using (var client = new WebClient())
            {
                // Each inserted value is HTML-encoded, and each Replace runs on the result of the
                // one before it.
                message.Body = client.DownloadString(FilesUrl + "invitation.html")
                                   .Replace("{invite_username}", WebUtility.HtmlEncode(inviterName))
                                   .Replace("{invite_useremail}", WebUtility.HtmlEncode(user.Email.Email))
                                   .Replace("{username}", WebUtility.HtmlEncode(senderName));
            }

            await _emailService.SendAsync(message);
        }
    }

    /// <summary>
    /// Implements the ASP.NET Identity message service, so Identity can send through it; SendAsync
    /// only forwards to the SendGrid path.
    /// </summary>
    public class EmailService : IIdentityMessageService
    {
        public async Task SendAsync(IdentityMessage message)
        {
            await configSendGridasync(message);
        }

        private async Task configSendGridasync(IdentityMessage message)
        {
            SendGridMessage myMessage = new SendGridMessage();
            myMessage.AddTo(message.Destination);
            myMessage.From = new MailAddress("noreply@bot.example", "Evrifen");
            myMessage.Subject = message.Subject;
            myMessage.Text = message.Body;
            // Body is assigned to both Text and Html, so a plain-text client shows the template's
            // HTML markup.
            myMessage.Html = message.Body;

            var credentials = new NetworkCredential("SENDGRID_USERNAME", "SENDGRID_PASSWORD");
            
            // Create a Web transport for sending email.
            var transportWeb = new Web(credentials);
            
            // Send the email, which returns an awaitable task.
            if (transportWeb != null)
            {
                // Any exception from DeliverAsync propagates through SendAsync to whoever awaits
                // it.
                await transportWeb.DeliverAsync(myMessage);
            }
            else
            {
                Trace.TraceError("Failed to create Web transport.");
                await Task.FromResult(0);
            }
        }
    }
}
