/*
 * Stores two conversations for one emulator user, reads that user back and prints the count. It
 * then stores four cinemas and runs a name search on "dune". Next it records a liked movie and two
 * liked tags on the user and writes the user back. Last, it builds a news digest and a movie
 * suggestion from the same user and cinemas. Each step uses data set up by the steps before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.News;
using Common.Search;
using Common.SharedObject;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;
using Common.SharedObject.ENews;
using Common.SharedObject.PersonBases;
using Common.Suggestion.Movies;

namespace Example
{
    /// <summary>
    /// A short tour of the library against the MongoDB stand-in: a user's conversations, cinemas
    /// searched by name, the user's news digest and the movies suggested to the user.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Each cinema gets a link built from its name, a spectators' note of 4, one tag and one
        /// actor whose link is built from the actor's name. Cinema's HasMinSpectatorNote(4) is
        /// therefore true for all four, and HasActor matches the actor's link, not the name.
        /// </summary>
        private static Cinema NewCinema(string name, string tag, string actor)
        {
            var cinema = new Cinema { Name = name, Link = $"http://films.example/{name}", SpectatorNote = 4 };
            cinema.Tags.Add(tag);
            cinema.Actors.Add(new Actor { FullName = actor, Link = $"http://people.example/{actor}" });
            return cinema;
        }

        public static void Main()
        {
            // Both calls below pass the same sender id and channel, with creation dates five
            // minutes apart.
            var users = MongoContext.Instance.UserConversationFactory;
            const string senderId = "emulator-user";
            users.AddUserConversation(senderId, ProviderConversationType.MicrosoftEmulator,
                new ConversationItem { CreatedDate = DateTime.UtcNow.AddMinutes(-5) });
            users.AddUserConversation(senderId, ProviderConversationType.MicrosoftEmulator,
                new ConversationItem { CreatedDate = DateTime.UtcNow });
            // Reads the user back by the same sender id and channel that the two conversations
            // were added under.
            var user = users.GetUserWithConversations(senderId, ProviderConversationType.MicrosoftEmulator);
            Console.WriteLine($"{user.Name} has {user.GetConversations(ProviderConversationType.MicrosoftEmulator).Count} conversations.");

            // Three of the four cinemas share the "science-fiction" tag, and "Le Parrain" alone
            // carries "mafia".
            var cinemas = new List<Cinema>
            {
                NewCinema("Dune", "science-fiction", "Timothée Chalamet"),
                NewCinema("Dune deuxième partie", "science-fiction", "Zendaya"),
                NewCinema("Le Parrain", "mafia", "Marlon Brando"),
                NewCinema("Alien", "science-fiction", "Sigourney Weaver")
            };
            // Inserts each cinema into the cinema collection, one insert per item.
            cinemas.ForEach(MongoContext.Instance.CinemaFactory.Add);
            // The term is lowercase, as the name lookups that lowercase stored names expect. Of
            // these four names, only "Dune" and "Dune deuxième partie" contain it.
            var searcher = new Searcher("dune");
            searcher.Search();
            Console.WriteLine($"Search 'dune': {string.Join(", ", searcher.GetResults().Select(a => a.GetName()))}");

            // Pattern is stored as the enum's name, because UserConversations.GetMovies(type)
            // compares Pattern with type.ToString().
            user.Movies.Elements.Add(new MovieLiked
            {
                Movie = new FilmBase { Link = cinemas[0].Link, Name = cinemas[0].Name },
                Pattern = ElementLikedMovieType.AlreadySeenAndLiked.ToString(), Degree = 5
            });
            // With these two entries, GetElements(5) on the tags yields "science-fiction" and
            // GetElements(4) yields "mafia".
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "science-fiction", Degree = 5 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "mafia", Degree = 4 });
            // The liked movie and tags were added only to the in-memory user. This call passes the
            // changed user to the factory.
            users.UpdateUserWithConversations(user);

            var news = new List<News>
            {
                new News { Link = "http://news.example/1", Title = "Dune : une suite annoncée", Date = DateTime.Now },
                new News { Link = "http://news.example/2", Title = "Le box-office de la semaine", Date = DateTime.Now }
            };
            var digest = new UserNewsFactory(news, user, cinemas);
            // Compute runs before Text is read.
            digest.Compute();
            Console.WriteLine($"News digest: {digest.Text}");

            var suggestion = new MoviesToSuggestFactory(new MoviesToSuggestArgs(new MoviesRepository(cinemas), user));
            suggestion.Build();
            // The cast to Cinema relies on the repository having been built from the Cinema
            // objects above.
            Console.WriteLine($"Suggested movies: {string.Join(", ", suggestion.OutPutMovies.Items.Select(a => ((Cinema) a).Name))}");
        }
    }
}
