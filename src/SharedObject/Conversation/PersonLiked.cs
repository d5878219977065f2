using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// A person the user follows, with how much (its degree).
    /// </summary>
    [DataContract]
    [Serializable]
    public class PersonLiked
    {
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public int Degree { get; set; }
    }
}
