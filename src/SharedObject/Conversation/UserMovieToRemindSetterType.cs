/*
 * Names the source that set a movie to remind a user of.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [DataContract]
    public enum UserMovieToRemindSetterType
    {
        /// <summary>
        /// None is -1, so RemindMustToSeeSource is 0 and the default, and OnDisplayMovieSource is
        /// 6.
        /// </summary>
        [EnumMember]
        None = -1,
        [EnumMember]
        RemindMustToSeeSource,
        [EnumMember]
        ToWatchReportSource,
        [EnumMember]
        FavoriteMovieSource,
        [EnumMember]
        SharedMovieSource,
        [EnumMember]
        ConsultedMovieSource,
        [EnumMember]
        NotifiedMovieSource,
        [EnumMember]
        OnDisplayMovieSource,
    }
}
