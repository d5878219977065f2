using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.PersonBases
{
    /// <summary>
    /// A credited person: full name and page link.
    /// </summary>
    [DataContract]
    [Serializable]
    public class PersonBase
    {
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public string Link { get; set; }
    }
}
