/*
 * Adds a pattern string to a liked actor's role.
 */
namespace Common.SharedObject.Conversation
{
    public interface IRoleLiked : IActorLiked
    {
        string Pattern { get; }
    }
}
