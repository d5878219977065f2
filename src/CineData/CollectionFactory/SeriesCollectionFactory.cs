/*
 * Reads and updates a MongoDB collection of Series documents through the CollectionFactory base's
 * GetCollectionQuery, GetItems and Db members. The cast and crew getters all go through the name
 * lookup, so each returns null when no series has that name. The season lookup first finds the
 * series that owns the season, then picks the season inside that series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Common.SharedObject;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class SeriesCollectionFactory : CollectionFactory<Series>
    {
        public SeriesCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        public Series GetSeriesByUrl(string link)
        {
            // SingleOrDefault throws if two series share the same link, so links must be unique.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public Series GetSeriesByName(string name)
        {
            // The match ignores case because both sides go through ToLower, so "DEXTER" finds
            // "Dexter". Series with a null or empty name are skipped, and the first match wins
            // when names collide.
            return GetCollectionQuery().FirstOrDefault(a =>
                !string.IsNullOrEmpty(a.Name) && a.Name.ToLower() == name.ToLower());
        }

        public Season GetSeasonByUrl(string linkSeason)
        {
            // Returns null when no series holds a season with this link, and throws if more than
            // one does.
            var series = GetCollectionQuery().SingleOrDefault(a => a.Seasons.Any(b => b.Link == linkSeason));
            return series?.Seasons.SingleOrDefault(a => a.Link == linkSeason);
        }

        public int GetSeriesCount()
        {
            return GetCollectionQuery().Count();
        }

        public void Update(Series series)
        {
            var filter = Builders<Series>.Filter.Eq(s => s.Id, series.Id);
            // Replaces the whole stored document that has the same Id, and blocks until the write
            // finishes.
            Db.GetCollection<Series>(CollectionName).ReplaceOneAsync(filter, series).Wait();
        }

        /// <summary>
        /// Returns null when no series has that name. The same holds for producers, directors,
        /// creators and writers.
        /// </summary>
        public List<Actor> GetActors(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Actors;
        }

        public List<Producer> GetProducers(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Producers;
        }

        public List<Director> GetDirectors(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Directors;
        }

        public List<Creator> GetCreators(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Creators;
        }

        public List<Writer> GetWriters(string seriesName)
        {
            return GetSeriesByName(seriesName)?.Writers;
        }

        public IEnumerable<Series> GetSeriesWithMultiWordsName()
        {
            // Splits on single spaces, so "Breaking Bad" counts and "Dexter" and unnamed series do not.
            return GetItems().Where(a => a.Name?.Split(' ').Count() > 1);
        }

        public Episode GetTestClass()
        {
            return new Episode(){Link = "test1",Name = "test2"};
        }
    }
}
