using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// The user's e-mail address and whether its activation link was followed.
    /// </summary>
    [DataContract]
    [Serializable]
    public class UserEmail
    {
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public bool EmailIsActivated { get; set; }
    }
}
