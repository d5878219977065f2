/*
 * Pairs a liked actor with the liked movie items for that actor.
 */
using Common.SharedObject.Conversation;
using System.Collections.Generic;

namespace Common.Suggestion.Movies.FavoritesActors
{
    public interface IActorWithMovieLiked : IActorLiked
    {
        List<ActorWithMovieLikedItem> Movies { get; }
    }
}
