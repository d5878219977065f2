/*
 * Works out the tags to hold against a user's suggestions. These are the tags of the last movie
 * the user saw, plus tags that appear often among the movies the user marked not interested, as
 * long as they are not among the user's liked tags at degrees 5, 4 and 3. Tags is empty until
 * Build runs. Build leaves it empty when the user has no movies or the last movie is not among the
 * input movies.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;


namespace Common.Suggestion.Movies
{
    public class TagsToDiscreditFactory
    {

        public IEnumerable<string> Tags { get; private set; }

        private readonly MoviesToSuggestArgs _args;

        private TagsToDiscreditFactory()
        {
            Tags = new List<string>();

        }

        public TagsToDiscreditFactory(MoviesToSuggestArgs args) : this()
        {
            _args = args;
        }

        public void Build()
        {
            if(!_args.User.HasMovies() || !_args.InputMovies.HasMovie(_args.User.GetLastMovieLink()))
                return;

            // Get the last movie, the movie the user has seen and watch
            IMovieSuggestable lastmovie = _args.InputMovies.GetMovie(_args.User.GetLastMovieLink());
            IList<IMovieLikable> notInterestingUserMovies = _args.User.GetMovies(ElementLikedMovieType.NotInterested);
            // All movies the user doesn't interested
            IMoviesRepository notInterestingUserMoviesInDb = _args.InputMovies.GetMovies(a => notInterestingUserMovies.Any(b => b.GetLink() == a));
            // Counts tag entries only across the not-interested movies that are also in the input.
            Dictionary<string, int> tagsByMoviesGrouped = notInterestingUserMoviesInDb.GetTagsGroupedByMovies();
            List<string> interestingTagsByMovies = _args.User.GetTagsLiked().GetElements(Evrifen.Service.Utilities.Utility.ConvertToList<int>("5,4,3"));
            // Removes liked tags, so a liked tag is never discredited by this count; with counts
            // {drama:7, war:6} and drama liked, only war remains.
            Dictionary<string, int> tagsByMoviesGroupedCleaned = tagsByMoviesGrouped.Where(a => interestingTagsByMovies.All(b => b != a.Key)).ToDictionary(x => x.Key, x => x.Value);
            // Only a count above 5 qualifies: a tag with 6 entries is kept and a tag with 5 is
            // not.
            IEnumerable<string> tagsToRemove = tagsByMoviesGroupedCleaned.Where(a => a.Value > 5).Select(a => a.Key);

            // Union drops duplicates and is evaluated lazily, each time Tags is enumerated.
            Tags = lastmovie.GetTags().Union(tagsToRemove);
        }
    }
}
