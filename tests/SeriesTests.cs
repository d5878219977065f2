/*
 * Checks the series factory of the shared MongoContext against a live store: adding, counting,
 * lookups by url, name, season url and person names, and replacing a series with Update. NewSeries
 * gives each series one season and one person per role, all derived from its name, so each lookup
 * has one predictable answer. Names carry a per-run key so records from other runs never collide.
 */
using System;
using System.Linq;
using Common.CineData;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Xunit;

namespace Common.Tests
{
    public class SeriesTests
    {
        private static readonly string Key = Guid.NewGuid().ToString("N");

        private static Series NewSeries(string name)
        {
            // The season link is the series link plus /season-1, which the season lookups below
            // rebuild.
            var series = new Series { Name = name, Link = $"http://series.example/{name}" };
            series.Seasons.Add(new Season { Link = $"{series.Link}/season-1" });
            series.Actors.Add(new Actor { FullName = $"Actor of {name}", Link = "a" });
            series.Producers.Add(new Producer { FullName = $"Producer of {name}", Link = "p" });
            series.Directors.Add(new Director { FullName = $"Director of {name}", Link = "d" });
            series.Creators.Add(new Creator { FullName = $"Creator of {name}", Link = "c" });
            series.Writers.Add(new Writer { FullName = $"Writer of {name}", Link = "w" });
            return series;
        }

        [Fact]
        public void SeriesAreStoredAndQueried()
        {
            var factory = MongoContext.Instance.SeriesFactory;
            // The count is read before adding because the store is shared, so only the increase of
            // 3 is asserted. The third, unnamed series is counted too.
            var count = factory.GetSeriesCount();
            var multiWords = NewSeries($"Breaking Bad {Key}");
            var oneWord = NewSeries($"Dexter{Key}");

            factory.Add(multiWords);
            factory.Add(oneWord);
            factory.Add(new Series { Link = $"http://series.example/unnamed{Key}" });

            Assert.Equal(count + 3, factory.GetSeriesCount());
            Assert.Equal(multiWords.Name, factory.GetSeriesByUrl(multiWords.Link).Name);
            // An upper-cased name still finds the series, so name lookup ignores case.
            Assert.Equal(multiWords.Link, factory.GetSeriesByName(multiWords.Name.ToUpper()).Link);
            Assert.Equal($"{oneWord.Link}/season-1", factory.GetSeasonByUrl($"{oneWord.Link}/season-1").Link);
            // An unknown season url yields null rather than throwing.
            Assert.Null(factory.GetSeasonByUrl($"{oneWord.Link}/season-9"));
            Assert.Equal($"Actor of {oneWord.Name}", factory.GetActors(oneWord.Name).Single().FullName);
            Assert.Equal($"Producer of {oneWord.Name}", factory.GetProducers(oneWord.Name).Single().FullName);
            Assert.Equal($"Director of {oneWord.Name}", factory.GetDirectors(oneWord.Name).Single().FullName);
            Assert.Equal($"Creator of {oneWord.Name}", factory.GetCreators(oneWord.Name).Single().FullName);
            Assert.Equal($"Writer of {oneWord.Name}", factory.GetWriters(oneWord.Name).Single().FullName);
            // An unknown series name yields null, not an empty list.
            Assert.Null(factory.GetActors($"Unknown {Key}"));
            // Only the name containing a space counts as multi-word; the key appended to the
            // one-word name adds no space.
            var multiWordNames = factory.GetSeriesWithMultiWordsName().Select(a => a.Name).ToList();
            Assert.Contains(multiWords.Name, multiWordNames);
            Assert.DoesNotContain(oneWord.Name, multiWordNames);
        }

        [Fact]
        public void UpdateReplacesTheStoredSeries()
        {
            var factory = MongoContext.Instance.SeriesFactory;
            var series = NewSeries($"Lost {Key}");
            factory.Add(series);

            var stored = factory.GetSeriesByUrl(series.Link);
            stored.Name = $"Lost Again {Key}";
            stored.Seasons.Add(new Season { Link = $"{series.Link}/season-2" });
            // Update is given the read-back object, which carries the stored Id.
            factory.Update(stored);

            var updated = factory.GetSeriesByUrl(series.Link);
            Assert.Equal(series.Id, updated.Id);
            Assert.Equal(stored.Name, updated.Name);
            Assert.Equal(2, updated.Seasons.Count);
            // After renaming, the old name finds nothing, so Update replaced the record rather
            // than adding a second one.
            Assert.Null(factory.GetSeriesByName(series.Name));
        }
    }
}
