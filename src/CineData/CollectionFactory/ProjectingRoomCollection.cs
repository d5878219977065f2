/*
 * Gives typed access to stored projecting rooms through the base class's reads and inserts.
 */
using Common.SharedObject;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class ProjectingRoomCollection : CollectionFactory<ProjectingRoom>
    {
        public ProjectingRoomCollection(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }
    }
}
