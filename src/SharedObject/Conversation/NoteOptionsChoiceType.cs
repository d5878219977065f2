/*
 * Lists the rating choices offered for a note.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [DataContract]
    public enum NoteOptionsChoiceType
    {
        /// <summary>
        /// Members are numbered by position, so Monumental is 0 and Mediocre is 4.
        /// </summary>
        [EnumMember]
        Monumental,
        [EnumMember]
        Excellent,
        [EnumMember]
        ItGoes,
        [EnumMember]
        Bad,
        [EnumMember]
        Mediocre
    }
}
