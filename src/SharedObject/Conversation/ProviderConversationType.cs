/*
 * Names the channel a conversation runs over.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [DataContract]
    public enum ProviderConversationType
    {
        /// <summary>
        /// None is last, so the default value 0 is Facebook, not None.
        /// </summary>
        [EnumMember]
        Facebook,
        [EnumMember]
        Skype,
        [EnumMember]
        MicrosoftEmulator,
        [EnumMember]
        None,
    }
   
}
