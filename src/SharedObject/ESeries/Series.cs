/*
 * A series stored with its seasons and five lists of credited people, one list per role type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.ESeries
{
    /// <summary>
    /// A series with its seasons and credited people. The lists start empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class Series : CommonEntity
    {
        /// <summary>
        /// Creating all six lists here lets callers add seasons or people without null checks.
        /// </summary>
        public Series()
        {
            Seasons = new List<Season>();
            Actors = new List<Actor>();
            Producers = new List<Producer>();
            Directors = new List<Director>();
            Creators = new List<Creator>();
            Writers = new List<Writer>();
        }

        [DataMember]
        public List<Season> Seasons { get; set; }
        [DataMember]
        public List<Actor> Actors { get; set; }
        [DataMember]
        public List<Producer> Producers { get; set; }
        [DataMember]
        public List<Director> Directors { get; set; }
        [DataMember]
        public List<Creator> Creators { get; set; }
        [DataMember]
        public List<Writer> Writers { get; set; }
    }
}
