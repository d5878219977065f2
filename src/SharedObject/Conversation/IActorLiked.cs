/*
 * Gives a liked element access to its actor.
 */
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversation
{
    public interface IActorLiked
    {
        Actor Actor { get; }
    }
}
