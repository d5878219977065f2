/*
 * Integration tests for the user-conversation factory on the shared MongoContext. They cover
 * per-channel user records, completion of Facebook profiles, ordering of previous conversations,
 * location and email activation, and lookups by id, email and name. SetFacebookProfile writes a
 * temporary JSON file and points FACEBOOK_PROFILES at it. FacebookApiHandler reads that file again
 * on each GetFacebookProfile call, so a profile rewritten mid-test is seen by the next read.
 * Sender ids carry this class's random Key so data from other runs doesn't interfere.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.CineData;
using Common.SharedObject.Conversation;
using Xunit;

namespace Common.Tests
{
    public class UserConversationsTests
    {
        private static readonly string Key = Guid.NewGuid().ToString("N");
        private readonly UserConversationsCollectionFactory _factory = MongoContext.Instance.UserConversationFactory;

        /// <summary>
        /// Builds an item dated midnight UTC on the given day of one fixed month, so At(3) sorts
        /// after At(1). The day must be a valid day of that month, or the DateTime constructor
        /// throws.
        /// </summary>
        private static ConversationItem At(int day)
        {
            return new ConversationItem { CreatedDate = new DateTime(2026, 1, day, 0, 0, 0, DateTimeKind.Utc) };
        }

        private static void SetFacebookProfile(string senderId, string firstName, string lastName)
        {
            var path = Path.Combine(Path.GetTempPath(), $"facebook-{Key}.json");
            File.WriteAllText(path, $"{{\"{senderId}\": {{\"FirstName\": \"{firstName}\", \"LastName\": \"{lastName}\", \"ProfilePic\": \"http://pics.example/{senderId}.png\"}}}}");
            // The variable is set for the whole process, and the handler reads it again on every
            // lookup.
            Environment.SetEnvironmentVariable("FACEBOOK_PROFILES", path);
        }

        /// <summary>
        /// Records a first conversation on day 1 for this sender and channel, then reads the
        /// resulting user back.
        /// </summary>
        private UserConversations AddUser(string senderId, ProviderConversationType type)
        {
            _factory.AddUserConversation(senderId, type, At(1));
            return _factory.GetUserWithConversations(senderId, type);
        }

        [Fact]
        public void ConversationsAreRecordedPerChannelAndProfilesCompleted()
        {
            var senderId = $"fb{Key}";
            SetFacebookProfile(senderId, "Ana", "Diaz");

            // The same sender id is used on three channels; the test expects three distinct user
            // records.
            var facebookUser = AddUser(senderId, ProviderConversationType.Facebook);
            var emulatorUser = AddUser(senderId, ProviderConversationType.MicrosoftEmulator);
            var skypeUser = AddUser(senderId, ProviderConversationType.Skype);

            Assert.Equal("Ana Diaz", facebookUser.Name);
            Assert.Equal($"http://pics.example/{senderId}.png", facebookUser.Photo);
            // Emulator users are expected to get a generated "User <digits>" name and a default
            // photo. Skype users are expected to get no name at all.
            Assert.Matches(@"^User \d+$", emulatorUser.Name);
            Assert.Equal("http://bot.example/Images/profile.photo.png", emulatorUser.Photo);
            Assert.Null(skypeUser.Name);
            Assert.Equal(3, new[] { facebookUser.Id, emulatorUser.Id, skypeUser.Id }.Distinct().Count());
            Assert.Single(facebookUser.GetConversations(ProviderConversationType.Facebook));

            // The profile is rewritten before a second conversation. The test expects the same
            // record to be kept, with its name refreshed and its conversation count raised to two.
            SetFacebookProfile(senderId, "Ana", "Moreno");
            _factory.AddUserConversation(senderId, ProviderConversationType.Facebook, At(2));

            var known = _factory.GetUserWithConversations(senderId, ProviderConversationType.Facebook);
            Assert.Equal(facebookUser.Id, known.Id);
            Assert.Equal("Ana Moreno", known.Name);
            Assert.Equal(2, known.GetConversations(ProviderConversationType.Facebook).Count);
        }

        [Fact]
        public void PreviousConversationsAreTheLatestFirst()
        {
            var senderId = $"previous{Key}";
            // Days are added out of order (3, 1, 4, 2), so the result order can only come from
            // sorting. Asking for 3 expects days 4, 3, 2, which drops day 1.
            foreach (var day in new[] { 3, 1, 4, 2 })
                _factory.AddUserConversation(senderId, ProviderConversationType.MicrosoftEmulator, At(day));

            var latest = _factory.GetPreviousConversations(senderId, ProviderConversationType.MicrosoftEmulator, 3);

            Assert.Equal(new[] { 4, 3, 2 }, latest.Select(a => a.CreatedDate.Day));
            // A channel with no record for this sender is expected to yield null, not an empty
            // list.
            Assert.Null(_factory.GetPreviousConversations(senderId, ProviderConversationType.Skype, 3));
        }

        [Fact]
        public void LocationAndEmailActivationAreStored()
        {
            var user = AddUser($"location{Key}", ProviderConversationType.MicrosoftEmulator);
            user.Email = new UserEmail { Email = $"location{Key}@mail.example" };
            // The email is set on the local copy and saved before activation is requested by user
            // id.
            _factory.UpdateUserWithConversations(user);

            _factory.SetLocation($"location{Key}", ProviderConversationType.MicrosoftEmulator, new UserLocation());
            // Setting a location for an unknown sender is expected not to create a user, as the
            // final assertion checks.
            _factory.SetLocation($"nobody{Key}", ProviderConversationType.MicrosoftEmulator, new UserLocation());
            _factory.ActivateEmail(user.Id);

            var stored = _factory.GetUserByUserId(user.Id);
            Assert.NotNull(stored.UserLocation);
            Assert.True(stored.Email.EmailIsActivated);
            Assert.Null(_factory.GetUserWithConversations($"nobody{Key}", ProviderConversationType.MicrosoftEmulator));
        }

        [Fact]
        public void UsersAreFoundByIdsEmailsAndName()
        {
            SetFacebookProfile($"named{Key}", "Zoé", $"Name{Key}");
            var named = AddUser($"named{Key}", ProviderConversationType.Facebook);
            var other = AddUser($"other{Key}", ProviderConversationType.MicrosoftEmulator);
            named.Email = new UserEmail { Email = $"named{Key}@mail.example" };
            other.Email = new UserEmail { Email = $"other{Key}@mail.example" };
            _factory.UpdateUserWithConversations(named);
            _factory.UpdateUserWithConversations(other);

            // The ids are passed as other, named, missing. The expected result lists named then
            // other and drops the missing id, so the result doesn't follow the input order.
            Assert.Equal(new[] { named.Id, other.Id },
                _factory.GetUsersAsContact(new List<string> { other.Id, named.Id, $"missing{Key}" }).Select(a => a.Id));
            Assert.True(_factory.UserExistByEmail(named.Email.Email));
            Assert.False(_factory.UserExistByEmail($"missing{Key}@mail.example"));
            Assert.Equal(other.Id, _factory.GetUserByEmail(other.Email.Email).Id);
            Assert.Equal(2, _factory.GetUsersByEmails(new List<string> { named.Email.Email, other.Email.Email, "x@mail.example" }).Count);
            // The full name is given upper-cased, including É, and the test expects a
            // case-insensitive match on "Zoé Name<Key>".
            Assert.Equal(named.Id, _factory.GetUserByNames($"ZOÉ NAME{Key.ToUpper()}").Single().Id);
            Assert.Equal(other.Name, _factory.GetUserByUserId(other.Id).Name);
        }
    }
}
