/*
 * Searches cinemas by name, then people, using the lowercased query through the shared Mongo
 * context, and collects both kinds of result in one list, cinemas first.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Cinema;
using Common.SharedObject.PersonBases;

namespace Common.Search
{
    public class Searcher
    {
        private readonly string _query;

        private readonly List<SharedObject.Data> _results;

        private Searcher()
        {
            _results = new List<SharedObject.Data>();
        }

        public Searcher(string query) : this()
        {
            _query = query.ToLower();
        }

        public void Search()
        {
          var resultCinemas=CineData.MongoContext.Instance.CinemaFactory.GetCinemasByName(_query);

          if(resultCinemas.Any())
              _results.AddRange(resultCinemas);

            var resultPeople = CineData.MongoContext.Instance.PersonFactory.GetPersonsbyName(_query);

            if (resultPeople.Any())
                _results.AddRange(resultPeople);
        }

        /// <summary>
        /// Returns the live list, which keeps growing if Search is called again.
        /// </summary>
        public List<SharedObject.Data> GetResults()
        {
            return _results;
        }

    }
}
