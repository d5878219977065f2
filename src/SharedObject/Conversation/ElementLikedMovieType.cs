using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// Members take implicit values 0 to 13 in declaration order, so inserting or reordering
    /// changes the meaning of stored or serialized numbers.
    /// </summary>
    [DataContract]
    public enum ElementLikedMovieType
    {
        [DataMember]
        MustToSee,
        [DataMember]
        ToSeeMaybe,
        [DataMember]
        NotInterested,
        [DataMember]
        NotInterestedArchived,
        [DataMember]
        AreadySeen,
        [DataMember]
        AlreadySeenAndMyFavorite,
        [DataMember]
        AlreadySeenAnLoved,
        [DataMember]
        AlreadySeenAndLiked,
        [DataMember]
        NotReallyLike,
        [DataMember]
        SeenAndHated,
        [DataMember]
        Archived,
        [DataMember]
        Proposed,
        [DataMember]
        MustToSeeInTheater,
        [DataMember]
        AskForAdvice
    }
}
