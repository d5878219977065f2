/*
 * Keeps the suggestable user passed to its constructor for use by Build.
 */
using Common.CineData.Base;
using Common.SharedObject;
using Common.SharedObject.Conversation;

namespace Common.Suggestion.Movies
{
    public class MovieFromMonumentalActorFactory
    {
        private IUserSuggestable _user;

        public MovieFromMonumentalActorFactory(IUserSuggestable user)
        {
            _user = user;
        }

        public void Build()
        {

        }
    }
}
