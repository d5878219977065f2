/*
 * Adds a name search to the generic cinema collection access.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinema;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class CinemaCollectionFactory : CollectionFactory<Cinema>
    {
        public CinemaCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// Cinemas whose name holds the query, which callers pass lowercased.
        /// </summary>
        public List<Cinema> GetCinemasByName(string query)
        {
            // Only the stored name is lowercased, so a query with capitals matches nothing. "dune"
            // finds "Dune", but "Dune" finds neither Dune title. The filter runs on the server
            // through the queryable.
            return GetCollectionQuery().Where(a => a.Name.ToLower().Contains(query)).ToList();
        }
    }
}
