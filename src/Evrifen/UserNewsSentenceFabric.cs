/*
 * Maps each sentence type to a constructor lambda, so a caller gets the right sentence factory
 * from a type and an untyped model. The singleton fills the map once, with the Movie, CinemaActor
 * and Tag entries. Each lambda casts the model with as, so a model of the wrong type reaches the
 * factory as null instead of failing here.
 */
using System;
using System.Collections.Generic;
using Common.News;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;

namespace Evrifen
{
    public class UserNewsSentenceFabric : Dictionary<UserNewsSentenceType, Func<UserNewsTracked, object, string, UserNewsSentenceFactory>>
    {
        public static UserNewsSentenceFabric Instance { get; } = new UserNewsSentenceFabric();

        private UserNewsSentenceFabric()
        {
            this.Add(UserNewsSentenceType.Movie, (newsTracked, model, text) => new UserNewsSentenceMovieFactory(newsTracked, model as MovieLiked, text));
            this.Add(UserNewsSentenceType.CinemaActor, (newsTracked, model, text) => new UserNewsSentenceCinemaActorFactory(newsTracked, model as Cinema, text));
            this.Add(UserNewsSentenceType.Tag, (newsTracked, model, text) => new UserNewsSentenceTagFactory(newsTracked, model as ElementLiked, text));
        }

        public UserNewsSentenceFactory Get(UserNewsSentenceType type, UserNewsTracked newsTracked, object model, string text)
        {
            // A type that was never registered makes the indexer throw KeyNotFoundException.
            return this[type](newsTracked, model, text);
        }
    }
}
