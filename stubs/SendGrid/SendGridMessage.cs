// Stand-in for SendGrid 6's SendGridMessage (only 9.x, with another API, is served, and SendGrid
// can't be reached from here). Only the members this library calls.
using System.Collections.Generic;
using System.Net.Mail;

namespace SendGrid
{
    public class SendGridMessage
    {
        public List<string> To { get; } = new List<string>();
        public MailAddress From { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public string Html { get; set; }

        public void AddTo(string address)
        {
            To.Add(address);
        }
    }
}
