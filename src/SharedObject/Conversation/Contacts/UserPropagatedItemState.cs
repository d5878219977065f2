/*
 * Lists the states a propagated user item can be in: none, received or sent.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation.Contacts
{
    [Serializable]
    [DataContract]
    public enum UserPropagatedItemState
    {
        [EnumMember]
        none,
        [EnumMember]
        received,
        [EnumMember]
        sent
    }
}
