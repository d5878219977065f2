/*
 * Picks movies for a user at one like degree, starting from the movies the user has not yet been
 * suggested. Movies matching the liked categories come first, and movies matching the liked tags,
 * minus the tags to discredit, are then appended without duplicates. The result is cut to the
 * movie count only when some tags were loved. OutPutMovies stays null until Compute runs.
 */
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.SharedObject;
using Common.SharedObject.Conversation;

namespace Common.Suggestion.Movies
{
    public class MoviesSuggestorByDegreeBuilder
    {
        private IMoviesRepository _inputMovies;
        private IMoviesRepository _outPutMovies;
        private readonly IUserSuggestable _user;
        private readonly int _degree;
        private readonly IEnumerable<string> _tagsToDiscredit;
        private readonly int _moviesCount;

        public IMoviesRepository OutPutMovies => _outPutMovies;

        public MoviesSuggestorByDegreeBuilder(IMoviesRepository movies, IUserSuggestable user, IEnumerable<string> tagsToDiscredit, int degree, int moviesCount)
        {
            _user = user;
            // The already-suggested filter is evaluated here, because GetMovies copies its result,
            // so later suggestions to the user do not change this input.
            _inputMovies = movies.GetMovies(a => !_user.AreadySuggested(a));
            _tagsToDiscredit = tagsToDiscredit;
            _degree = degree;
            _moviesCount = moviesCount;
        }

        public void Compute()
        {
            var categoriesLoved =
                _user.GetCategoriesLiked().GetElements(_degree, null);

            if(categoriesLoved.Any())
                _outPutMovies = _inputMovies.GetMoviesWithThisCategories(
                    categories => categoriesLoved.Any(b => categories.Any(c => c == b)));

            var tagsLoved = _user.GetTagsLiked().GetElements(_degree, _tagsToDiscredit.ToList());

            if (tagsLoved.Any())
            {
                // Tag matches are appended to the category matches, leaving out those already
                // listed.
                if(_outPutMovies != null) 
                    _outPutMovies.Items.AddRange(_inputMovies.GetMoviesWithThisTags(
                    tags => tagsLoved.Any(b => tags.Any(c => c == b))).Items
                        .Where(a => !_outPutMovies.HasMovie(a.Link)).ToList());
                else
                {
                    // With no category result, the tag matches alone become the output.
                    _outPutMovies = _inputMovies.GetMoviesWithThisTags(
                        tags => tagsLoved.Any(b => tags.Any(c => c == b)));
                }

                // Truncation happens only here, so loved categories with no loved tags keep every
                // category match; for example, a count of 3 with 2 category matches and 4 tag
                // matches keeps the 2 plus the first tag match.
                _outPutMovies = new MoviesRepository(_outPutMovies.Items.Take(_moviesCount));
            }

            // With nothing loved at this degree, every not-yet-suggested movie is returned, with
            // no count limit.
            if (!categoriesLoved.Any() && !tagsLoved.Any())
                _outPutMovies = _inputMovies;
        }
    }
}
