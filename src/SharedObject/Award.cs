/*
 * Base for an award, holding its name and the number of its edition.
 */
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject
{
    [DataContract]
    public abstract class Award : Data
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int EditionNumber { get; set; }
    }
}
