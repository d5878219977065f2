using System.Linq;
using Common.CineData.Base;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class MoviesToSuggestCollectionFactory : CollectionFactory<MoviesToSuggest>
    {
        public MoviesToSuggestCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// The list stored for the user, or null.
        /// </summary>
        public IMoviesToSuggest GetMoviesToSuggest(string userId)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.UserId == userId);
        }

        /// <summary>
        /// Inserts a list that has no Id yet, and replaces the stored one otherwise.
        /// </summary>
        public void Update(MoviesToSuggest movies)
        {
            if (movies.Id == null)
            {
                Add(movies);
                return;
            }

            var filter = Builders<MoviesToSuggest>.Filter.Eq(s => s.Id, movies.Id);
            Db.GetCollection<MoviesToSuggest>(CollectionName).ReplaceOne(filter, movies);
        }
    }
}
