/*
 * Sends each kind of message through the shared EmailManager instance and checks what arrives: the
 * subject, and how user-supplied names are HTML-encoded in the body but left raw in the subject.
 * Delivered polls an outbox folder of JSON files for the single message addressed to one
 * recipient, and on every message it also checks the sender and that Text equals Html. Every
 * recipient address embeds Key, so files left by other tests or earlier runs never match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.SharedObject.Conversation;
using Evrifen;
using Xunit;

namespace Common.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// A fresh 32-hex-digit GUID for each run; it also becomes the user Id that the activation
        /// link must carry.
        /// </summary>
        private static readonly string Key = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Waits for the one message the SendGrid stand-in delivered to this address.
        /// </summary>
        private static JsonElement Delivered(string to)
        {
            var outbox = Environment.GetEnvironmentVariable("SENDGRID_OUTBOX") ?? "outbox";
            var watch = Stopwatch.StartNew();
            while (true)
            {
                // Every poll rereads and parses all JSON files, and a missing folder counts as no
                // mail yet. Each file must have a To array of strings.
                var messages = Directory.Exists(outbox)
                    ? Directory.GetFiles(outbox, "*.json").Select(a => JsonDocument.Parse(File.ReadAllText(a)).RootElement)
                        .Where(a => a.GetProperty("To").EnumerateArray().Any(b => b.GetString() == to)).ToList()
                    : new List<JsonElement>();
                // After 10 seconds the empty list makes Assert.Single fail, so a lost message
                // fails the test instead of hanging. Two matching messages fail it too.
                if (messages.Any() || watch.Elapsed > TimeSpan.FromSeconds(10))
                {
                    var message = Assert.Single(messages);
                    Assert.Equal("\"Evrifen\" <noreply@bot.example>", message.GetProperty("From").GetString());
                    // Because both bodies must be identical, the tests below can read either
                    // property.
                    Assert.Equal(message.GetProperty("Text").GetString(), message.GetProperty("Html").GetString());
                    return message;
                }
                Thread.Sleep(50);
            }
        }

        private static UserConversations User(string name)
        {
            return new UserConversations("mail", ProviderConversationType.MicrosoftEmulator)
            {
                Id = Key, Name = name, Email = new UserEmail { Email = $"inviter{Key}@mail.example" }
            };
        }

        [Fact]
        public void WelcomeEmailGreetsTheUserEncoded()
        {
            EmailManager.Instance.SendWelcomeEmail($"welcome{Key}@mail.example", "Tom & Jerry");

            var message = Delivered($"welcome{Key}@mail.example");
            Assert.Equal("Tom & Jerry, Welcome to Belnevan", message.GetProperty("Subject").GetString());
            Assert.Contains("Bienvenue Tom &amp; Jerry !", message.GetProperty("Html").GetString());
        }

        [Fact]
        public void ExceptionEmailCarriesTheException()
        {
            // ToString of an exception that was never thrown has no stack trace, so the expected
            // Text is just the type name, a colon and the message.
            EmailManager.Instance.SendException($"admin{Key}@mail.example", new InvalidOperationException("boom").ToString());

            var message = Delivered($"admin{Key}@mail.example");
            Assert.Equal("Exception", message.GetProperty("Subject").GetString());
            Assert.Equal("System.InvalidOperationException: boom", message.GetProperty("Text").GetString());
        }

        [Fact]
        public async Task ActivationEmailLinksTheUsersId()
        {
            var user = User("Ana");
            user.Email.Email = $"activate{Key}@mail.example";

            await EmailManager.Instance.SendActivateEmailMessage(user);

            var message = Delivered($"activate{Key}@mail.example");
            Assert.Equal("Ana: Activer votre email\u200F", message.GetProperty("Subject").GetString());
            // The trailing quote proves that the id ends the link's attribute value.
            Assert.Contains($"ActivateEmail?userid={Key}\"", message.GetProperty("Html").GetString());
        }

        [Fact]
        public async Task InvitationNamesInviterAndInvitedEncoded()
        {
            await EmailManager.Instance.SendInviteEmailMessage(User("Tom <Cat>"), $"jerry{Key}@mail.example");

            var message = Delivered($"jerry{Key}@mail.example");
            // The invited address serves as the invited person's name in the subject and the
            // greeting. The inviter's name stays unencoded in the subject.
            Assert.Equal($"jerry{Key}: Tom <Cat> vous invite à rejoindre Evrifen\u200F", message.GetProperty("Subject").GetString());
            var html = message.GetProperty("Html").GetString();
            Assert.Contains($"Bonjour jerry{Key},", html);
            Assert.Contains($"Tom &lt;Cat&gt; (inviter{Key}@mail.example) vous invite", html);
        }
    }
}
