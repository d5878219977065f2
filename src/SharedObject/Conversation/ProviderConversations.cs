using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// The user's id on one channel and the conversations held there. Conversations starts empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ProviderConversations
    {
        public ProviderConversations()
        {
            Conversations = new List<ConversationItem>();
        }

        [DataMember]
        public string SenderId { get; set; }
        [DataMember]
        public List<ConversationItem> Conversations { get; set; }
    }
}
