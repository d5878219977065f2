/*
 * Tests the movie suggestion pipeline on small in-memory catalogues: the degree route plan,
 * per-degree selection by liked tags and categories, favourite actors from rated roles,
 * discredited tags, injection of favourite-actor movies, and the per-user suggestion list stored
 * through MongoContext. The helpers build a fixed user who likes casse and espace at degree 5,
 * amour at 4, guerre at 3 and the drame category at 4. Each movie in the catalogue has at most one
 * tag, one category and one actor, so each expected order can be traced by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.CineData.Base;
using Common.SharedObject;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;
using Common.SharedObject.PersonBases;
using Common.Suggestion.Movies;
using Common.Suggestion.Movies.Compiler;
using Common.Suggestion.Movies.FavoritesActors;
using Xunit;

namespace Common.Tests
{
    public class SuggestionTests
    {
        /// <summary>
        /// One Monumental role for this actor is enough to make them a favourite, as the
        /// favourite-actor test shows.
        /// </summary>
        private static readonly Actor Favorite = new Actor { FullName = "Léa Seydoux", Link = "actor/lea" };

        private static Cinema Movie(string link, string tag = null, string category = null, Actor actor = null)
        {
            var cinema = new Cinema { Link = link, Name = link, SpectatorNote = 4 };
            if (tag != null) cinema.Tags.Add(tag);
            if (category != null) cinema.Categories.Add(category);
            if (actor != null) cinema.Actors.Add(actor);
            return cinema;
        }

        private static MovieLiked Liked(string link, ElementLikedMovieType pattern, params RoleLiked[] roles)
        {
            var movie = new MovieLiked { Movie = new FilmBase { Link = link, Name = link }, Pattern = pattern.ToString(), Degree = 4 };
            movie.Roles.AddRange(roles);
            return movie;
        }

        private static RoleLiked Role(NoteOptionsChoiceType note, Actor actor)
        {
            return new RoleLiked { Pattern = note.ToString(), Person = actor };
        }

        private static UserConversations User(params MovieLiked[] movies)
        {
            // Each user gets a new GUID id, so a suggestion list stored by one test is never read
            // by another.
            var user = new UserConversations($"suggest{Guid.NewGuid():N}", ProviderConversationType.MicrosoftEmulator);
            user.TagsLikedForMovies.Elements.AddRange(new[]
            {
                new ElementLiked { Name = "casse", Degree = 5 }, new ElementLiked { Name = "espace", Degree = 5 },
                new ElementLiked { Name = "amour", Degree = 4 }, new ElementLiked { Name = "guerre", Degree = 3 }
            });
            user.CategoriesLiked.Elements.Add(new ElementLiked { Name = "drame", Degree = 4 });
            user.Movies.Elements.AddRange(movies);
            return user;
        }

        private static List<Cinema> Cinemas(params string[] links)
        {
            // Catalogue order sets the pick order within a tag. The links seen, proposed and
            // notint are the ones the user's liked movies point to.
            var all = new[]
            {
                Movie("seen", "espace"), Movie("proposed", "casse"), Movie("notint", "guerre"),
                Movie("casse1", "casse"), Movie("espace1", "espace", "drame"), Movie("casse2", "casse"),
                Movie("amour1", "amour"), Movie("casse3", "casse"), Movie("actor1", actor: Favorite), Movie("casse4", "casse")
            };
            // Extra links are appended as casse movies after the fixed ten.
            return all.Concat(links.Select(a => Movie(a, "casse"))).ToList();
        }

        private static List<string> Links(IMoviesRepository movies)
        {
            return movies.Items.Select(a => a.Link).ToList();
        }

        [Fact]
        public void MoviesAreSuggestedStoredAndReadBack()
        {
            var user = User(Liked("notint", ElementLikedMovieType.NotInterested),
                Liked("proposed", ElementLikedMovieType.Proposed),
                Liked("seen", ElementLikedMovieType.AlreadySeenAndLiked, Role(NoteOptionsChoiceType.Monumental, Favorite)));
            MongoContext.Instance.UserConversationFactory.Add(user);

            var factory = new MoviesToSuggestFactory(new MoviesToSuggestArgs(new MoviesRepository(Cinemas()), user));
            factory.Build();

            // Plan (5,3),(4,1),(3,1),(5,3),(4,1),...: "espace" is the last movie's tag, so only "casse"
            // drives degree 5, the "drame" category comes before the "amour" tag at degree 4 and
            // "guerre" picks "notint" at degree 3; the rest follows, place 5 goes to the favourite
            // actor's movie, and the user's own movies leave.
            Assert.Equal(new[] { "casse1", "casse2", "casse3", "espace1", "actor1", "amour1", "actor1" },
                Links(factory.OutPutMovies));
            var stored = MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(user.Id);
            // The stored list keeps the full sequence before the user's movies are dropped. It
            // holds the favourite's movie injected at index 5, notint, seen and proposed in their
            // planned places, and the catalogue's own actor1 at the end.
            Assert.Equal(new[] { "casse1", "casse2", "casse3", "espace1", "notint", "actor1", "amour1", "seen", "proposed", "actor1" },
                stored.Items.Select(a => a.Link));
            // A list that was just built reports that it needs no recomputing.
            Assert.False(stored.ToCompute());

            var again = new MoviesToSuggestFactory(new MoviesToSuggestArgs(new MoviesRepository(Cinemas("casse0")), user));
            again.Build();

            // While the stored list stands it is read back, not rebuilt from the new input.
            var storedAgain = (MoviesToSuggest) MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(user.Id);
            Assert.Equal(stored.Items.Select(a => a.Link), storedAgain.Items.Select(a => a.Link));
            // The returned output still comes from the new catalogue, so casse0 appears there even
            // though the store is unchanged.
            Assert.Contains("casse0", Links(again.OutPutMovies));

            // Marking every stored item as suggested and saving it is what lets the next Build
            // rebuild the stored list.
            storedAgain.Items.ForEach(a => a.Suggested = true);
            MongoContext.Instance.MoviesToSuggest.Update(storedAgain);
            new MoviesToSuggestFactory(new MoviesToSuggestArgs(new MoviesRepository(Cinemas("casse0")), user)).Build();

            var rebuilt = MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(user.Id);
            // The rebuild keeps the record's Id and takes in the new catalogue.
            Assert.Equal(stored.Id, rebuilt.Id);
            Assert.Contains("casse0", rebuilt.Items.Select(a => a.Link));
            Assert.False(rebuilt.ToCompute());
        }

        [Fact]
        public void UserWithNoTagsAtDegreesFiveToThreeGetsTheInputWithFavoriteActorsInjected()
        {
            var user = new UserConversations($"notags{Guid.NewGuid():N}", ProviderConversationType.MicrosoftEmulator);
            // The only liked tag is at degree 2, outside the 5-to-3 plan, so no movie is picked by
            // tag and the input passes through in order.
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "casse", Degree = 2 });
            user.Movies.Elements.Add(Liked("seen", ElementLikedMovieType.AlreadySeenAndLiked, Role(NoteOptionsChoiceType.Monumental, Favorite)));
            MongoContext.Instance.UserConversationFactory.Add(user);
            var cinemas = new[] { "seen", "m1", "m2", "m3", "m4", "m5", "m6" }.Select(a => Movie(a, "casse"))
                .Append(Movie("actor1", actor: Favorite));

            var factory = new MoviesToSuggestFactory(new MoviesToSuggestArgs(new MoviesRepository(cinemas), user));
            factory.Build();

            // Trace: in the input seen, m1 to m6, actor1, index 5 (m5) is replaced by the
            // favourite's movie, which gives exactly the stored list below. The output then drops
            // the user's seen movie.
            Assert.Equal(new[] { "m1", "m2", "m3", "m4", "actor1", "m6", "actor1" }, Links(factory.OutPutMovies));
            Assert.Equal(new[] { "seen", "m1", "m2", "m3", "m4", "actor1", "m6", "actor1" },
                MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(user.Id).Items.Select(a => a.Link));
        }

        [Fact]
        public void TagsOfMoreThanFiveUninterestingMoviesAreDiscreditedUnlessLiked()
        {
            var cinemas = new List<Cinema> { Movie("last", "espace") };
            var notInterested = new List<MovieLiked>();
            // gore has six uninteresting movies, lent exactly five and casse six, but the user
            // likes casse at degree 5.
            foreach (var (tag, count) in new[] { ("gore", 6), ("lent", 5), ("casse", 6) })
                for (var i = 0; i < count; i++)
                {
                    cinemas.Add(Movie($"{tag}{i}", tag));
                    notInterested.Add(Liked($"{tag}{i}", ElementLikedMovieType.NotInterested));
                }
            notInterested.Add(Liked("last", ElementLikedMovieType.AlreadySeenAndLiked));
            var factory = new TagsToDiscreditFactory(new MoviesToSuggestArgs(new MoviesRepository(cinemas), User(notInterested.ToArray())));

            factory.Build();

            // espace, the tag of the liked movie that comes last in the user's list, comes first.
            // gore passes the more-than-five limit, lent stops at five, and casse is not
            // discredited because the user likes it.
            Assert.Equal(new[] { "espace", "gore" }, factory.Tags);
        }

        [Fact]
        public void RoutePlanTakesThreeFromTheHighestDegreeAndOneFromTheNext()
        {
            var factory = new RouteCycleFactory(User(), 10);
            factory.Build();

            // Degrees come from the user's liked tags. Each cycle takes three movies at degree 5
            // and one at the next degree, and degree 3 appears only in the first cycle.
            Assert.Equal(new[] { (5, 3), (4, 1), (3, 1), (5, 3), (4, 1), (5, 3), (4, 1) },
                factory.RouteCycle.GetElements().Select(a => (a.TagDegree, a.MoviesCount)));
        }

        [Fact]
        public void MovieMatchingLikedCategoryAndTagAtOneDegreeIsPickedOnce()
        {
            var builder = new MoviesSuggestorByDegreeBuilder(new MoviesRepository(new[] { Movie("both", "amour", "drame"), Movie("amour1", "amour") }),
                User(), new string[0], 4, 3);
            builder.Compute();

            // both matches the liked amour tag and the liked drame category at degree 4, yet it is
            // listed once. Only two movies come back because the catalogue holds no more.
            Assert.Equal(new[] { "both", "amour1" }, Links(builder.OutPutMovies));
        }

        [Fact]
        public void MonumentalRolesMakeFavoritesAtOnceExcellentOnlyFourInOneMovie()
        {
            var three = new Actor { FullName = "Three", Link = "actor/three" };
            var four = new Actor { FullName = "Four", Link = "actor/four" };
            var factory = new FavoritesActorsFactory(new IMovieLikable[]
            {
                Liked("m1", ElementLikedMovieType.AlreadySeenAndLiked, Role(NoteOptionsChoiceType.Monumental, Favorite)),
                Liked("m2", ElementLikedMovieType.AlreadySeenAndLiked, Enumerable.Repeat(Role(NoteOptionsChoiceType.Excellent, three), 3).ToArray()),
                Liked("m3", ElementLikedMovieType.AlreadySeenAndLiked, Enumerable.Repeat(Role(NoteOptionsChoiceType.Excellent, four), 4).ToArray()),
                Liked("m4", ElementLikedMovieType.AlreadySeenAndLiked, Role(NoteOptionsChoiceType.Excellent, three), Role(NoteOptionsChoiceType.ItGoes, three))
            });

            factory.Build();

            // The favourite qualifies with one Monumental role, and Four with four Excellent roles
            // in one movie. Three misses with three Excellent roles in one movie plus an Excellent
            // and an ItGoes role in another.
            Assert.Equal(new[] { "Léa Seydoux", "Four" }, factory.OutPutRoles.Select(a => a.Actor.FullName));
            // Four's entry lists only m3, the one movie that made it a favourite.
            Assert.Single(factory.OutPutRoles.Last().Movies);
        }

        [Fact]
        public void FavoriteActorsMoviesReplaceEveryFifthPlaceButTheFirst()
        {
            var user = User(Liked("seen", ElementLikedMovieType.AlreadySeenAndLiked, Role(NoteOptionsChoiceType.Monumental, Favorite)));
            var byTags = new MoviesByTagsToSuggestCompiler(new MoviesToSuggestArgs(
                new MoviesRepository(Enumerable.Range(0, 12).Select(i => Movie($"m{i}"))), user)).Compute();
            var byActors = new MoviesByFavoritesActorToSuggestCompiler(new MoviesToSuggestArgs(
                new MoviesRepository(Enumerable.Range(0, 3).Select(i => Movie($"a{i}", actor: Favorite))), user)).Compute();

            byTags.Inject(byActors);

            // Indexes 5 and 10 go to a0 and a1. Index 0 is never replaced, and a2 is left over
            // because a twelve-item list has no index 15.
            Assert.Equal(new[] { "m0", "m1", "m2", "m3", "m4", "a0", "m6", "m7", "m8", "m9", "a1", "m11" }, Links(byTags.OutPutMovies));
        }
    }
}
