/*
 * Tests UserNewsFactory, which builds a French news digest for a user. It works from a news list,
 * the user's liked movies, people and tags, and optionally cinemas with their actors. Compute
 * fills Text with an opening and phrases for the matched interests. It also fills UserNews with
 * each item and a match Level. The tests expect higher levels first, and items dated before today
 * left at level 0 even when they mention a liked movie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.News;
using Common.SharedObject;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;
using Common.SharedObject.PersonBases;
using Xunit;
using NewsItem = Common.SharedObject.ENews.News;

namespace Common.Tests
{
    public class UserNewsTests
    {
        /// <summary>
        /// Three possible digest openings; the test accepts a text that starts with any one of
        /// them.
        /// </summary>
        private static readonly string[] Intros =
            "Aujourd'hui dans l'actu, ; Dans les news d'aujourd'hui, ; Dans les top d'aujourd'hui, ".Split(';');

        /// <summary>
        /// daysAgo subtracts whole days from the current local time, so daysAgo: 2 dates the item
        /// two days back.
        /// </summary>
        private static NewsItem News(string link, string title, string description = null, int daysAgo = 0)
        {
            return new NewsItem { Link = link, Title = title, Description = description, Date = DateTime.Now.AddDays(-daysAgo) };
        }

        /// <summary>
        /// Builds a user with two liked movies (Dune at degree 5, Alien at 3), one liked person and
        /// two liked tags. Persons is given a new collection before use, while Movies and
        /// TagsLikedForMovies are used as the constructor left them.
        /// </summary>
        private static UserConversations User()
        {
            var user = new UserConversations("news-user", ProviderConversationType.MicrosoftEmulator);
            user.Movies.Elements.Add(new MovieLiked
            {
                Movie = new FilmBase { Link = "dune", Name = "Dune" }, Pattern = ElementLikedMovieType.AlreadySeenAndLiked.ToString(), Degree = 5
            });
            user.Movies.Elements.Add(new MovieLiked
            {
                Movie = new FilmBase { Link = "alien", Name = "Alien" }, Pattern = ElementLikedMovieType.AlreadySeenAndLiked.ToString(), Degree = 3
            });
            user.Persons = new ElementsLiked<PersonLiked>();
            user.Persons.Elements.Add(new PersonLiked { FullName = "Greta Gerwig", Degree = 4 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "science-fiction", Degree = 5 });
            user.TagsLikedForMovies.Elements.Add(new ElementLiked { Name = "western", Degree = 4 });
            return user;
        }

        [Fact]
        public void DigestNamesTheUsersInterestsAndListsMatchedNewsFirst()
        {
            var cinema = new Cinema { Name = "Wonka", Link = "wonka" };
            cinema.Actors.Add(new Actor { FullName = "Timothée Chalamet" });
            var news = new List<NewsItem>
            {
                News("other", "Box-office de la semaine"),
                News("dune", "Dune 3 est annoncé"),
                News("old", "Dune en tournage", daysAgo: 2),
                News("actor", "Portrait", "Timothée Chalamet en couverture"),
                News("tag", "La science-fiction revient", "Alien et les westerns aussi"),
                News("person", "Greta Gerwig prépare un film")
            };

            // The expected levels tie each match kind to a value. A liked movie's link gives 4, a
            // cinema actor named in the description gives 3, a liked tag gives 2 and a liked
            // person gives 1. Unmatched or older items get 0 and keep their input order. The 'tag'
            // item names Alien too, yet is expected at level 2 and to add only the tag phrase.
            var factory = new UserNewsFactory(news, User(), new List<Cinema> { cinema });
            factory.Compute();

            Assert.Contains(Intros, intro => factory.Text.StartsWith(intro));
            Assert.EndsWith("on parle de 'Dune'. On parle aussi de 'Timothée Chalamet' qui a joué dans le film Wonka. " +
                            "On évoque le thème de 'science-fiction' (un de vos thèmes favoris). \n Et d'autres news qui peuvent vous intéresser.",
                factory.Text);
            // No doubled spaces anywhere, so the phrases must be joined without repeating
            // separators.
            Assert.DoesNotContain("  ", factory.Text);
            Assert.Equal(new[] { "dune", "actor", "tag", "person", "other", "old" }, factory.UserNews.Select(a => a.News.Link));
            Assert.Equal(new[] { 4, 3, 2, 1, 0, 0 }, factory.UserNews.Select(a => a.Level));
        }

        [Fact]
        public void DigestWithNothingMatchedIsTheGenericLine()
        {
            // No cinemas are passed. With only an older item and an unmatched one, the text falls
            // back to the generic line and the input order is kept.
            var factory = new UserNewsFactory(new[] { News("old", "Dune en tournage", daysAgo: 2), News("other", "Box-office") }, User());
            factory.Compute();

            Assert.Equal("Voici quelques news qui vont vous intéresser!", factory.Text);
            Assert.Equal(new[] { "old", "other" }, factory.UserNews.Select(a => a.News.Link));
        }
    }
}
