/*
 * Pairs an actor with a list of liked-movie items; both constructors start Movies as an empty
 * list, so callers can add items without creating the list first.
 */
using System.Collections.Generic;
using Common.SharedObject.Conversation;
using Common.SharedObject.PersonBases;

namespace Common.Suggestion.Movies.FavoritesActors
{
    public class ActorWithMovieLiked : IActorWithMovieLiked, IActorLiked
    {
        private ActorWithMovieLiked()
        {
            Movies = new List<ActorWithMovieLikedItem>();
        }
        public ActorWithMovieLiked(Actor actor) : this()
        {
            Actor = actor;
        }

        public Actor Actor { get; set; }
        public List<ActorWithMovieLikedItem> Movies { get; set; }
    }
}
