/*
 * One entry of a film award: the film as a PersonBase, its AwardType status and a text value.
 */
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject
{
    [DataContract]
    public class AwardForFilmItem
    {
        [DataMember]
        public PersonBase Film { get; set; }
        [DataMember]
        public AwardType Status { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
