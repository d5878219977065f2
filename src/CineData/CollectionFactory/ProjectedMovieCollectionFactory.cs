/*
 * Gives access to Cinema documents in the collection named at construction, separate from the one
 * CinemaCollectionFactory is given.
 */
using Common.SharedObject.Cinema;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class ProjectedMovieCollectionFactory : CollectionFactory<Cinema>
    {
        public ProjectedMovieCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }
    }
}
