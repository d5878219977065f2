/*
 * Adds a name search to the generic access for stored people.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Persons;
using MongoDB.Driver;

namespace Common.CineData.CollectionFactory
{
    public class PersonCollectionFactory : CollectionFactory<Person>
    {
        public PersonCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// People whose name holds the query, which callers pass lowercased.
        /// </summary>
        public List<Person> GetPersonsbyName(string query)
        {
            // The name is lowercased but the query is not, so "Brando" finds nothing while
            // "brando" does. The filter runs on the server through the queryable.
            return GetCollectionQuery().Where(a => a.Name.ToLower().Contains(query)).ToList();
        }
    }
}
