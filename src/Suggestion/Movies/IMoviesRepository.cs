/*
 * Queries movies for suggestions: find one by link, filter by categories, tags, a string predicate
 * or liked actors, count tags, and replace one.
 */
using System;
using System.Collections.Generic;
using Common.SharedObject.Cinema;
using Common.SharedObject;
using Common.SharedObject.Conversation;

namespace Common.Suggestion.Movies
{
    public interface IMoviesRepository
    {
        List<IMovieSuggestable> Items { get; set; }
        bool HasMovie(string link);
        /// <summary>
        /// Filters return a repository, not a list, so calls can be chained, for example categories
        /// then tags.
        /// </summary>
        IMoviesRepository GetMoviesWithThisCategories(Func<List<string>, bool> predicat);
        IMoviesRepository GetMoviesWithThisTags(Func<List<string>, bool> predicat);
        IMovieSuggestable GetMovie(string url);
        IMoviesRepository GetMovies(Func<string, bool> predicat);
        Dictionary<string, int> GetTagsGroupedByMovies();
        IMoviesRepository GetFavoritesMoviesByActors(IEnumerable<IActorLiked> actors);
        void ReplaceMovie(int index, IMovieSuggestable movieSuggestable);
    }
}
