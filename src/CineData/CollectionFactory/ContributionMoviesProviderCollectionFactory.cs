/*
 * Gives typed access to the collection of contribution movie providers through the base class's
 * reads and inserts.
 */
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class ContributionMoviesProviderCollectionFactory : CollectionFactory<ContributionMoviesProvider>
    {
        public ContributionMoviesProviderCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }
    }
}
