/*
 * Names the kinds of conversation session, such as adding a movie to favorites or to watch,
 * sharing, proposing or commenting on one, viewing a contact's lists or notes, or sending an
 * email.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    [DataContract]
    public enum ElementSessionType
    {
        /// <summary>
        /// None is 0, so an unset value means no session; members are written by name, so renaming
        /// one changes the stored form.
        /// </summary>
        [EnumMember]
        None,
        [EnumMember]
        AddMovieToFavorite,
        [EnumMember]
        AddMovieToWatch,
        [EnumMember]
        Actor,
        [EnumMember]
        Serie,
        [EnumMember]
        Emission,
        [EnumMember]
        Email,
        [EnumMember]
        ShareMovie,
        [EnumMember]
        ViewFavoritesContactMovies,
        [EnumMember]
        ViewMoviesToWatchByContact,
        [EnumMember]
        ProposeMovie,
        [EnumMember]
        InviteContactToWatchMovie,
        [EnumMember]
        SpecificDateToWatchMovieInTheater,
        [EnumMember]
        ChooseMovieAndSpecificDateToWatchInTheater,
        [EnumMember]
        AskAdviceForMovieAtContact,
        [EnumMember]
        ViewContactsNote,
        [EnumMember]
        CommentMovie,
        [EnumMember]
        UserConversationContact
    }
}
