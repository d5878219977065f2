/*
 * Finds the user's favourite actors from the role ratings of liked movies. Build walks each
 * movie's rated roles and sends the qualifying ones to ActorWithMovieLikedsFactory, which groups
 * them per actor together with the movie and rating. The groups are exposed as OutPutRoles, which
 * stays null until Build runs.
 */
using Common.SharedObject.Critics;
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;

namespace Common.Suggestion.Movies.FavoritesActors
{
    /// <summary>
    /// Pairs a movie with the rating the user gave an actor's role in it.
    /// </summary>
    public class ActorWithMovieLikedItem
    {
        public ActorWithMovieLikedItem(SharedObject.Conversation.IFilmBase movie,
            SharedObject.Conversation.NoteOptionsChoiceType type)
        {
            Movie = movie;
            Appreciation = type;
        }

        public SharedObject.Conversation.IFilmBase Movie { get; private set; }
        public SharedObject.Conversation.NoteOptionsChoiceType Appreciation { get; private set; }
    }

   
    public class ActorWithMovieLikedsFactory
    {
        public List<ActorWithMovieLiked> Elements { get;  }

        public ActorWithMovieLikedsFactory()
        {
            Elements = new List<ActorWithMovieLiked>();
        }

        public void SetElement(SharedObject.PersonBases.Actor actor,SharedObject.Conversation.IFilmBase movie, SharedObject.Conversation.NoteOptionsChoiceType appreciation)
        {
            // Actors are keyed by FullName, and the first call for a name creates its entry, so
            // the lookup below finds at most one.
            if(Elements.All(a=>a.Actor.FullName!=actor.FullName))
                Elements.Add(new ActorWithMovieLiked(actor));

            var element = Elements.SingleOrDefault(a => a.Actor.FullName == actor.FullName);

            element?.Movies.Add(new ActorWithMovieLikedItem(movie,appreciation));
        }
    }

    public class FavoritesActorsFactory
    {
        private readonly IEnumerable<SharedObject.Conversation.IMovieLikable> _movies;
        public IEnumerable<IActorWithMovieLiked> OutPutRoles { get; private set; }

        public FavoritesActorsFactory(IEnumerable<SharedObject.Conversation.IMovieLikable> movies)
        {
            _movies = movies;
        }

        public void Build()
        {
            var elementsFactory = new ActorWithMovieLikedsFactory();

            _movies.ForEach(movie =>
            {
                if (!movie.GetRoles().Any()) return;
                // Every role rated Monumental counts, and each one adds the movie to that actor's
                // entry.
                movie.GetRoles().Where(a => a.Pattern == SharedObject.Conversation.NoteOptionsChoiceType.Monumental.ToString()).ForEach(role =>
                {
                    elementsFactory.SetElement(role.Person, movie.Movie,
                        SharedObject.Conversation.NoteOptionsChoiceType.Monumental);
                });

                // Excellent roles count only when one person (by Link) holds at least four
                // Excellent ratings within this same movie, and then only once; e.g. three
                // Excellent ratings for one actor in a movie add nothing.
                movie.GetRoles().Where(a => a.Pattern == SharedObject.Conversation.NoteOptionsChoiceType.Excellent.ToString()).GroupBy(a=>a.Person.Link, x => x).Where(a => a.Count() >= 4).SelectMany(a => a).DistinctBy(a => a.Person.Link).ForEach(role =>
                {
                    elementsFactory.SetElement(role.Person, movie.Movie,
                        SharedObject.Conversation.NoteOptionsChoiceType.Excellent);
                });
            });


            OutPutRoles = elementsFactory.Elements.AsEnumerable();
        }
    }
}
