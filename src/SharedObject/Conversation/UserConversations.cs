/*
 * Stores a user as one document. It holds a conversation list for each of three channels, profile
 * fields, rated movies and liked tags and categories. A private switch maps each
 * ProviderConversationType to its channel's list, and channel-specific reads and writes go through
 * it. The user side of movie suggestion is exposed through IUserSuggestable. Movie ratings are
 * stored with their pattern as an enum name, so the movie queries compare strings. Favourite
 * actors are derived on demand from the roles in the rated movies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.Suggestion.Movies.FavoritesActors;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// A user with the conversations held on each channel, their profile and what they liked. A
    /// user is known on one channel by that channel's sender id.
    /// </summary>
    [DataContract]
    [Serializable]
    public class UserConversations : Data, IUserSuggestable
    {
        /// <summary>
        /// Every channel and liked list is created so its members can be used without null checks.
        /// Email and UserLocation are left null.
        /// </summary>
        public UserConversations()
        {
            FacebookConversations = new ProviderConversations();
            SkypeConversations = new ProviderConversations();
            MicrosoftEmulatorConversations = new ProviderConversations();
            Movies = new ElementsLiked<MovieLiked>();
            TagsLikedForMovies = new ElementsSystemLiked { Type = ElementSystemLikedType.TagForMovies };
            CategoriesLiked = new ElementsSystemLiked { Type = ElementSystemLikedType.Category };
        }

        /// <summary>
        /// Only the given channel gets the sender id, and the other two keep null ones.
        /// </summary>
        public UserConversations(string senderId, ProviderConversationType type) : this()
        {
            GetProviderConversations(type).SenderId = senderId;
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Photo { get; set; }
        [DataMember]
        public UserEmail Email { get; set; }
        [DataMember]
        public UserLocation UserLocation { get; set; }
        [DataMember]
        public ProviderConversations FacebookConversations { get; set; }
        [DataMember]
        public ProviderConversations SkypeConversations { get; set; }
        [DataMember]
        public ProviderConversations MicrosoftEmulatorConversations { get; set; }
        [DataMember]
        public ElementsLiked<MovieLiked> Movies { get; set; }
        /// <summary>
        /// People the user follows; null until the first one is followed.
        /// </summary>
        [DataMember]
        public ElementsLiked<PersonLiked> Persons { get; set; }
        [DataMember]
        public ElementsSystemLiked TagsLikedForMovies { get; set; }
        [DataMember]
        public ElementsSystemLiked CategoriesLiked { get; set; }

        /// <summary>
        /// An enum value outside the three channels throws.
        /// </summary>
        private ProviderConversations GetProviderConversations(ProviderConversationType type)
        {
            switch (type)
            {
                case ProviderConversationType.Facebook:
                    return FacebookConversations;
                case ProviderConversationType.Skype:
                    return SkypeConversations;
                case ProviderConversationType.MicrosoftEmulator:
                    return MicrosoftEmulatorConversations;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// The sender id of the channel the user is known on.
        /// </summary>
        public string GetSenderId()
        {
            // Takes the first non-null id in the order Facebook, Skype, emulator. With Skype "s1"
            // and emulator "e1", it returns "s1". With none set, it returns null.
            return FacebookConversations.SenderId ?? SkypeConversations.SenderId ??
                   MicrosoftEmulatorConversations.SenderId;
        }

        public override string GetName()
        {
            return Name;
        }

        public void AddConversation(ProviderConversationType type, ConversationItem item)
        {
            GetProviderConversations(type).Conversations.Add(item);
        }

        public List<ConversationItem> GetConversations(ProviderConversationType type)
        {
            return GetProviderConversations(type).Conversations;
        }

        /// <summary>
        /// True when the name holds the term, which callers pass lowercased.
        /// </summary>
        public bool HasThisName(string term)
        {
            // Only the name is lowercased, so a term with capitals never matches. A null name
            // gives false.
            return Name != null && Name.ToLower().Contains(term);
        }

        public bool HasMovies()
        {
            return Movies.Elements.Any();
        }

        /// <summary>
        /// Last throws on an empty list, so HasMovies is checked first.
        /// </summary>
        public string GetLastMovieLink()
        {
            return Movies.Elements.Last().GetLink();
        }

        /// <summary>
        /// Only an entry marked Proposed with the same link counts. The same movie rated under
        /// another pattern does not.
        /// </summary>
        public bool AreadySuggested(string link)
        {
            return Movies.Elements.Any(a =>
                a.Pattern == ElementLikedMovieType.Proposed.ToString() && a.GetLink() == link);
        }

        public IElementsSystemLiked GetTagsLiked()
        {
            return TagsLikedForMovies;
        }

        public IElementsSystemLiked GetCategoriesLiked()
        {
            return CategoriesLiked;
        }

        public IList<IMovieLikable> GetMovies(ElementLikedMovieType type)
        {
            // Compares Pattern with the enum's name, so an entry counts only if its Pattern holds
            // exactly that name.
            return Movies.Elements.Where(a => a.Pattern == type.ToString()).ToList<IMovieLikable>();
        }

        public IList<IMovieLikable> GetMovies()
        {
            // Returns a new list of the same entries, so adding to it leaves Movies unchanged.
            return Movies.Elements.ToList<IMovieLikable>();
        }

        /// <summary>
        /// Actors made favourite by the roles rated in the user's movies.
        /// </summary>
        public IEnumerable<IActorLiked> GetFavoritesActors()
        {
            // Builds a fresh factory from every rated movie on each call, and nothing is cached
            // between calls.
            var factory = new FavoritesActorsFactory(GetMovies());
            factory.Build();
            return factory.OutPutRoles;
        }
    }
}
