/*
 * Turns a repository of chosen movies into a suggestion record for a user and stores it. Build
 * appends one unsuggested item per movie, and Persist locks the record and writes it to MongoDB.
 * The record is created fresh each time, but it keeps the Id of any existing record passed in.
 */
using System.Linq;
using Common.CineData;
using Common.CineData.Base;
using Common.SharedObject;
using Common.SharedObject.Conversation;
using Common.Suggestion.Movies.Compiler;

namespace Common.Suggestion.Movies
{
    public class MoviesToSuggestBuilder
    {
        private readonly IMoviesRepository _outputMovies;
        private readonly IUserSuggestable _user;
        private readonly IMoviesToSuggest _movies;

        public MoviesToSuggestBuilder(IMoviesRepository outputMovies, IUserSuggestable user, IMoviesToSuggest movies)
        {
            _outputMovies = outputMovies;
            _user = user;

            // When movies is null, the new record's Id is null.
            _movies = new MoviesToSuggest
            {
                Id = movies?.Id,
                UserId = _user.Id,
            };
        }

        public void Build()
        {
            // Calling Build twice adds each movie twice.
            _outputMovies.Items.ForEach(item =>
            {
                _movies.Items.Add(new MoviesToSuggestItem
                {
                    Link = item.Link,
                    Suggested = false,
                });
            });
        }


        public void Persist()
        {
            // Nothing is written when no movie was added; the cast below always succeeds, because
            // _movies is created as a MoviesToSuggest.
            if (_movies != null && _movies.Items.Any())
            {
                _movies.LockCompile();
                MongoContext.Instance.MoviesToSuggest.Update(_movies as MoviesToSuggest);
            }
        }
    }
}
