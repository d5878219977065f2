// Stand-in for FacebookHttpLib, which no registry serves, and Facebook can't be reached from here:
// profiles are read from the JSON file that the setting FACEBOOK_PROFILES names, an object keyed
// by sender id, e.g. {"1001": {"FirstName": "Ana", "LastName": "Diaz", "ProfilePic": "http://..."}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace FacebookHttpLib
{
    public class FacebookProfile
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ProfilePic { get; set; }
    }

    public class FacebookApiHandler
    {
        /// <summary>
        /// Throws KeyNotFoundException for a sender id the file doesn't hold.
        /// </summary>
        public FacebookProfile GetFacebookProfile(string senderId)
        {
            var path = Environment.GetEnvironmentVariable("FACEBOOK_PROFILES")
                       ?? throw new InvalidOperationException("FACEBOOK_PROFILES is not set.");
            var profiles = JsonSerializer.Deserialize<Dictionary<string, FacebookProfile>>(File.ReadAllText(path));
            if (!profiles.TryGetValue(senderId, out var profile))
                throw new KeyNotFoundException($"No Facebook profile for sender {senderId}.");
            return profile;
        }
    }
}
