using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// One exchange of a conversation, dated when it was created.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ConversationItem
    {
        [DataMember]
        public DateTime CreatedDate { get; set; }
    }
}
