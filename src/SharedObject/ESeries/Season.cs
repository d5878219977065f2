/*
 * A season of a series, given by its link alone.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.ESeries
{
    [DataContract]
    [Serializable]
    public class Season
    {
        [DataMember]
        public string Link { get; set; }
    }
}
