/*
 * Fills in a user's display name and photo according to the conversation provider the user came
 * from. Complete changes the UserConversations object given to the constructor but does not save
 * it, so the caller must store the change.
 */
using System;
using FacebookHttpLib;
using Common.SharedObject.Conversation;

namespace Common.CineData
{
    public class UserConversationCompletor
    {
        private readonly UserConversations _user;
        private readonly ProviderConversationType _type;

        public UserConversationCompletor(UserConversations user, ProviderConversationType type)
        {
            _user = user;
            _type = type;
        }

        public void Complete()
        {
            switch (_type)
            {
                case ProviderConversationType.Facebook:
                    // Fetches the profile from the Facebook API by the user's sender id, then
                    // joins the first and last name with a space.
                    var profile = new FacebookApiHandler().GetFacebookProfile(_user.GetSenderId());
                    _user.Name = string.Format("{0} {1}", profile.FirstName, profile.LastName);
                    _user.Photo = profile.ProfilePic;
                    break;
                case ProviderConversationType.MicrosoftEmulator:
                    // Emulator users get a made-up name such as "User 42", with a number from 1 to
                    // 99, and a fixed photo.
                    _user.Name = string.Format("User {0}", new Random().Next(1, 100));
                    _user.Photo = "http://bot.example/Images/profile.photo.png";
                    break;
                case ProviderConversationType.Skype:
                    // Skype and None leave the user unchanged.
                    break;
                case ProviderConversationType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(_type), _type, null);
            }
        }
    }
}
