/*
 * An episode of a series, given by its link and name.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.ESeries
{
    [DataContract]
    [Serializable]
    public class Episode
    {
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
