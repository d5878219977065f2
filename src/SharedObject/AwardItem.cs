/*
 * One entry of a person award, linking a FilmBase to its AwardType status and a text value.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [System.Serializable]
    public class AwardItem : Data
    {
        [DataMember]
        public FilmBase Film { get; set; }
        [DataMember]
        public AwardType Status { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
