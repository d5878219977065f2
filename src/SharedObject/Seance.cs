/*
 * One seance, with its time stored as plain text.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Serializable]
    public class Seance
    {
        [DataMember]
        public string Time { get; set; }
    }
}
