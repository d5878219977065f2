/*
 * Integration tests against the shared MongoContext store. They cover counting categories,
 * inserting or replacing commentators by link, and searching cinemas and people by name. Each run
 * tags its names and links with a fresh random Key, so rows left by earlier runs don't match the
 * lookups. Counts are compared before and after the adds rather than against absolute values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.Search;
using Common.SharedObject.Category;
using Common.SharedObject.Cinema;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Xunit;

namespace Common.Tests
{
    public class StoredDataTests
    {
        /// <summary>
        /// A GUID in "N" format, 32 hex digits, generated once when the class is first used and
        /// shared by every test in it.
        /// </summary>
        private static readonly string Key = Guid.NewGuid().ToString("N");

        [Fact]
        public void CategoriesAreCounted()
        {
            var factory = MongoContext.Instance.CategoryResumFactory;
            var count = factory.GetCategoriesCount();

            factory.Add(new CategoryResum { Name = $"drame {Key}" });
            factory.Add(new CategoryResum { Name = $"action {Key}" });

            // The collection may already hold categories, so the test expects exactly two more
            // than before rather than a total of two.
            Assert.Equal(count + 2, factory.GetCategoriesCount());
        }

        [Fact]
        public void CommentatorsAreInsertedOrReplacedByLink()
        {
            var factory = MongoContext.Instance.CommentatorCollectionFactory;
            factory.Add(new List<Commentator> { new Commentator { Link = $"http://critics.example/a{Key}" } });
            var known = factory.GetCommentatorByLink($"http://critics.example/a{Key}");

            // The first item carries the stored Id and the second a new link; the test expects the
            // first to replace the stored commentator and the second to be inserted.
            factory.Add(new List<Commentator>
            {
                new Commentator { Id = known.Id, Link = known.Link },
                new Commentator { Link = $"http://critics.example/b{Key}" }
            });

            Assert.Equal(known.Id, factory.GetCommentatorByLink(known.Link).Id);
            Assert.NotNull(factory.GetCommentatorByLink($"http://critics.example/b{Key}"));
            Assert.Null(factory.GetCommentatorByLink($"http://critics.example/c{Key}"));
        }

        [Fact]
        public void SearchFindsCinemasThenPeopleWhoseNameHoldsTheQuery()
        {
            MongoContext.Instance.PersonFactory.Add(new Person { Name = $"Cinema {Key} Lover" });
            MongoContext.Instance.CinemaFactory.Add(new Cinema { Name = $"Nuovo Cinema {Key}" });
            MongoContext.Instance.CinemaFactory.Add(new Cinema { Name = $"Paradiso {Key}" });

            // The query is upper-cased to check that matching ignores case. 'Paradiso' is left out
            // because its name lacks "Cinema <Key>". The expected order puts the cinema before the
            // person.
            var searcher = new Searcher($"CINEMA {Key.ToUpper()}");
            searcher.Search();

            var results = searcher.GetResults();
            Assert.Equal(new[] { $"Nuovo Cinema {Key}", $"Cinema {Key} Lover" }, results.Select(a => a.GetName()));
            Assert.IsType<Cinema>(results[0]);
            Assert.IsType<Person>(results[1]);
        }
    }
}
