/*
 * Names how a user can place a movie: to see, seen and judged, archived, proposed or asked about.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [DataContract]
    public enum ElementLikedMovieType
    {
        /// <summary>
        /// With no explicit values, MustToSee is 0 and the default, and AskForAdvice is 13.
        /// </summary>
        [EnumMember]
        MustToSee,
        [EnumMember]
        ToSeeMaybe,
        [EnumMember]
        NotInterested,
        [EnumMember]
        NotInterestedArchived,
        [EnumMember]
        AreadySeen,
        [EnumMember]
        AlreadySeenAndMyFavorite,
        [EnumMember]
        AlreadySeenAnLoved,
        [EnumMember]
        AlreadySeenAndLiked,
        [EnumMember]
        NotReallyLike,
        [EnumMember]
        SeenAndHated,
        [EnumMember]
        Archived,
        [EnumMember]
        Proposed,
        [EnumMember]
        MustToSeeInTheater,
        [EnumMember]
        AskForAdvice
    }
}
