using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// Note choices a user can give a movie, valued 0 to 4 in declaration order.
    /// </summary>
    [DataContract]
    public enum NoteOptionsChoiceType
    {
        [DataMember]
        Monumental,
        [DataMember]
        Excellent,
        [DataMember]
        ItGoes,
        [DataMember]
        Bad,
        [DataMember]
        Mediocre
    }
}
