using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.PersonBases
{
    /// <summary>
    /// A stored commentator, known by its page link.
    /// </summary>
    [DataContract]
    [Serializable]
    public class Commentator : Data
    {
        [DataMember]
        public string Link { get; set; }
    }
}
