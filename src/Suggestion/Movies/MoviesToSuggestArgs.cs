/*
 * Bundles the candidate movies and the user that the suggestion compilers and factories share;
 * both are set once in the constructor and are read-only afterwards.
 */
using Common.SharedObject.Conversation;

namespace Common.Suggestion.Movies
{
    public class MoviesToSuggestArgs
    {
        public MoviesToSuggestArgs(IMoviesRepository movies, IUserSuggestable user)
        {
            InputMovies = movies;
            User = user;
        }

        public IMoviesRepository InputMovies { get; }
        public IUserSuggestable User { get; }
    }
}
