using Common.CineData;
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.Data.CollectionFactory.Questions
{
    /// <summary>
    /// Stored questions, each on one category.
    /// </summary>
    public class QuestionsCollectionFactory : CollectionFactory<CategoryBase>
    {
        public QuestionsCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }
    }
}
