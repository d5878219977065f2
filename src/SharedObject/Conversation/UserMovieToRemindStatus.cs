/*
 * Names the statuses of a movie to remind a user of.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [DataContract]
    public enum UserMovieToRemindStatus
    {
        /// <summary>
        /// ReadyToActivate is 0, so an unset status reads as ready to activate.
        /// </summary>
        [EnumMember]
        ReadyToActivate,
        [EnumMember]
        Activated,
        [EnumMember]
        ReadyToRemind,
        [EnumMember]
        Suggested,
        [EnumMember]
        Wacthing,
        [EnumMember]
        Wacthed,
        [EnumMember]
        Closed,
    }
}
