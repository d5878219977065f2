using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;
using MongoDB.Driver.Linq;

namespace Common.CineData
{
    /// <summary>
    /// Reads and writes the documents of one collection. Queries on GetCollectionQuery run on the
    /// server.
    /// </summary>
    public class CollectionFactory<T>
    {
        protected MongoDatabaseBase Db { get; }
        protected string CollectionName { get; }

        public CollectionFactory(MongoDatabaseBase db, string collectionName)
        {
            Db = db;
            CollectionName = collectionName;
        }

        public IMongoQueryable<T> GetCollectionQuery()
        {
            return Db.GetCollection<T>(CollectionName).AsQueryable();
        }

        public List<T> GetItems()
        {
            return GetCollectionQuery().ToList();
        }

        /// <summary>
        /// Inserts the document; a null Id is given a new one.
        /// </summary>
        public void Add(T item)
        {
            Db.GetCollection<T>(CollectionName).InsertOne(item);
        }
    }
}
