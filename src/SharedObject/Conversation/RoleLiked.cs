using System;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// An actor's role in a rated movie, with the note the user gave it as Pattern.
    /// </summary>
    [DataContract]
    [Serializable]
    public class RoleLiked
    {
        [DataMember]
        public string Pattern { get; set; }
        [DataMember]
        public Actor Person { get; set; }
    }
}
