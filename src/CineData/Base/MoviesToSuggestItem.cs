/*
 * One movie in a suggestion list, known by its link, and flagged once it has been suggested.
 */
using System;
using System.Runtime.Serialization;

namespace Common.CineData.Base
{
    [DataContract]
    [Serializable]
    public class MoviesToSuggestItem
    {
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public bool Suggested { get; set; }
    }
}
