/*
 * Gives typed access to stored trailers through the base class's reads and inserts.
 */
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class TrailerCollectionFactory : CollectionFactory<Trailer>
    {
        public TrailerCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }
    }
}
