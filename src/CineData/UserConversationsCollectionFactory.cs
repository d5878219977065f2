/*
 * Stores users and their conversation history for each provider in a MongoDB collection. A user is
 * found by sender id under one provider. AddUserConversation handles a new user by filling in name
 * and photo through UserConversationCompletor and inserting the user. For a known user it
 * refreshes those details, appends the conversation and replaces the stored document. The other
 * methods find users by id, email or name, or change one field and write the whole document back
 * through UpdateUserWithConversations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Conversation;
using MongoDB.Driver;

namespace Common.CineData
{
    public class UserConversationsCollectionFactory : CollectionFactory<UserConversations>
    {
        public UserConversationsCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }


        /// <summary>
        /// Each provider keeps its own sender id, so the match uses the field for the given type.
        /// None returns null, and SingleOrDefault throws if two users share a sender id for that
        /// provider.
        /// </summary>
        public UserConversations GetUserWithConversations(string senderId, ProviderConversationType type)
        {
            switch (type)
            {
                case ProviderConversationType.Facebook:
                    return GetCollectionQuery()
                        .SingleOrDefault(a => a.FacebookConversations.SenderId == senderId);
                case ProviderConversationType.MicrosoftEmulator:
                    return GetCollectionQuery()
                        .SingleOrDefault(a => a.MicrosoftEmulatorConversations.SenderId == senderId);
                case ProviderConversationType.Skype:
                    return GetCollectionQuery().SingleOrDefault(a => a.SkypeConversations.SenderId == senderId);
                case ProviderConversationType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }

            return null;
        }

        private void AddNewUserWithConversations(string senderId, ProviderConversationType type,
            ConversationItem conversation)
        {
            var user = new UserConversations(senderId, type);

            // Name and photo are filled in before the first save, so the new document is stored
            // complete in a single Add.
            CompleteInformations(user, type);

            user.AddConversation(type, conversation);


            Add(user);
        }

        public void UpdateUserWithConversations(UserConversations conversations)
        {
            var filter = Builders<UserConversations>.Filter.Eq(s => s.Id, conversations.Id);
            Db.GetCollection<UserConversations>(CollectionName).ReplaceOneAsync(filter, conversations).Wait();
        }

        public void AddUserConversation(string senderId, ProviderConversationType type, ConversationItem conversation)
        {
            var user = GetUserWithConversations(senderId, type);
            if (user == null)
                AddNewUserWithConversations(senderId, type, conversation);
            else
            {
                // The profile lookup runs again for each new conversation, so name and photo pick
                // up later changes.
                CompleteInformations(user, type);
                user.AddConversation(type, conversation);
                UpdateUserWithConversations(user);
            }
        }

        private void CompleteInformations(UserConversations user, ProviderConversationType type)
        {
            new UserConversationCompletor(user, type).Complete();
        }

        public List<ConversationItem> GetPreviousConversations(string senderId, ProviderConversationType type,
            int offset)
        {
            var user = GetUserWithConversations(senderId, type);
            var items = user?.GetConversations(type);
            // Sorts newest first and uses offset as a count, so 5 gives the five most recent
            // items. Returns null when the user is unknown.
            return items?.OrderByDescending(o => o.CreatedDate).Take(offset).ToList();
        }

        public void SetLocation(string senderid, ProviderConversationType type, UserLocation location)
        {
            var user = GetUserWithConversations(senderid, type);
            if (user == null)
                return;
            user.UserLocation = location;
            UpdateUserWithConversations(user);
        }


        public void ActivateEmail(string id)
        {
            var user = GetCollectionQuery().SingleOrDefault(a => a.Id == id);
            if (user == null)
                return;
            // Marks the stored address as confirmed. An id that matches no user does nothing.
            user.Email.EmailIsActivated = true;
            UpdateUserWithConversations(user);
        }


        public List<UserConversations> GetUsersAsContact(List<string> userids)
        {
            // Loads the whole collection and filters it in memory. Ids that match no user are
            // skipped, and the result keeps the collection's order.
            return GetCollectionQuery().ToList().Where(a => userids.Any(b => b == a.Id)).ToList();
        }


        public bool UserExistByEmail(string email)
        {
            return GetCollectionQuery().Any(a => a.Email != null && a.Email.Email == email);
        }


        public UserConversations GetUserByEmail(string email)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Email != null && a.Email.Email == email);
        }

        public List<UserConversations> GetUsersByEmails(List<string> emails)
        {
            return GetCollectionQuery().Where(a => a.Email != null && emails.Contains(a.Email.Email)).ToList();
        }
        public List<UserConversations> GetUserByNames(string term)
        {
            // The whole collection is loaded, and HasThisName runs in memory on each user with the
            // lower-cased term.
            return GetCollectionQuery().ToList().Where(a => a.HasThisName(term.ToLower())).ToList();
        }

        public UserConversations GetUserByUserId(string userid)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Id == userid);
        }
    }
}
