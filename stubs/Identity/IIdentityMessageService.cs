// Stand-in for Microsoft.AspNet.Identity, which no registry serves for .NET 10: a service that
// sends an IdentityMessage.
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public interface IIdentityMessageService
    {
        Task SendAsync(IdentityMessage message);
    }
}
