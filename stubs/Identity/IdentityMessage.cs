// Stand-in for Microsoft.AspNet.Identity, which no registry serves for .NET 10: the message that
// an IIdentityMessageService sends. Only the members this library calls.
namespace Microsoft.AspNet.Identity
{
    public class IdentityMessage
    {
        public string Destination { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
