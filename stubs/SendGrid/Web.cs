// Stand-in for SendGrid 6's Web transport: SendGrid can't be reached from here, so DeliverAsync
// writes each message as one JSON file (To, From, Subject, Text, Html) into the outbox folder
// that the setting SENDGRID_OUTBOX names ("outbox" when it is not set).
using System;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;

namespace SendGrid
{
    public class Web
    {
        /// <summary>
        /// The credentials are not checked: nothing is sent over the network.
        /// </summary>
        public Web(NetworkCredential credentials)
        {
        }

        public async Task DeliverAsync(SendGridMessage message)
        {
            var outbox = Environment.GetEnvironmentVariable("SENDGRID_OUTBOX") ?? "outbox";
            Directory.CreateDirectory(outbox);
            var json = JsonSerializer.Serialize(new
            {
                message.To,
                From = message.From?.ToString(),
                message.Subject,
                message.Text,
                message.Html
            });
            // Written under a temporary name first, so a reader never sees half a message.
            var path = Path.Combine(outbox, Guid.NewGuid().ToString("N"));
            await File.WriteAllTextAsync(path + ".tmp", json);
            File.Move(path + ".tmp", path + ".json");
        }
    }
}
