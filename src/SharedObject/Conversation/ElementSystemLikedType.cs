/*
 * Tells whether a system-liked element is a category or a movie tag.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [Serializable]
    [DataContract]
    public enum ElementSystemLikedType
    {
        [EnumMember]
        Category,
        [EnumMember]
        TagForMovies
    }
}
