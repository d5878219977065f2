/*
 * Gives typed access to a MongoDB collection of CategoryResum documents through the shared
 * CollectionFactory base.
 */
using Common.SharedObject.Category;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class CategoryResumCollectionFactory : CollectionFactory<CategoryResum>
    {
        public CategoryResumCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {

        }

        public long GetCategoriesCount()
        {
            // Loads every document into memory before counting them.
            return GetCollectionQuery().ToList().Count;
        }
    }
}
