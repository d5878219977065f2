/*
 * A film award whose Items list starts empty, so entries can be added right away.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class AwardForFilm : Award
    {
        [DataMember]
        public List<AwardForFilmItem> Items { get; set; }

        public AwardForFilm()
        {
            Items = new List<AwardForFilmItem>();
        }
    }
}
