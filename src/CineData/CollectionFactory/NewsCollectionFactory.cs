/*
 * Gives typed access to the stored news items through the base class's reads and inserts.
 */
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class NewsCollectionFactory : CollectionFactory<SharedObject.ENews.News>
    {
        public NewsCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }
    }
}
