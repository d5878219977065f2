/*
 * Wraps a list of suggestable movies that are matched by their Link. Each filter returns a new
 * repository over the matching items and leaves this one's list unchanged, though the movie
 * objects themselves are shared. Counting tags reads the list, while ReplaceMovie changes it in
 * place.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;

namespace Common.Suggestion.Movies
{
    public class MoviesRepository : IMoviesRepository
    {
        public List<IMovieSuggestable> Items { get; set; }

        public MoviesRepository()
        {
            Items = new List<IMovieSuggestable>();
        }

        public MoviesRepository(IEnumerable<IMovieSuggestable> movies)
        {
            // Copies the sequence into a new list, so a lazy Where query passed in is evaluated
            // here, once.
            Items = new List<IMovieSuggestable>(movies);
        }

        public bool HasMovie(string link)
        {
            return Items.Any(a => a.Link == link);
        }

        public IMovieSuggestable GetMovie(string url)
        {
            // SingleOrDefault returns null when no movie has the link and throws when two movies
            // share it.
            return Items.SingleOrDefault(a => a.Link == url);
        }

        public IMoviesRepository GetMovies(System.Func<string, bool> predicat)
        {
            return new MoviesRepository(Items.Where(a => predicat(a.Link)));
        }

        public IMoviesRepository GetMoviesWithThisCategories(System.Func<List<string>, bool> predicat)
        {
            return new MoviesRepository(Items.Where(a => predicat(a.GetCategories())));
        }

        public IMoviesRepository GetMoviesWithThisTags(System.Func<List<string>, bool> predicat)
        {
            return new MoviesRepository(Items.Where(a => predicat(a.GetTags())));
        }

        /// <summary>
        /// Counts each tag's entries across all movies; for example, movies tagged [a,b] and [a]
        /// give {a:2, b:1}, and a movie that lists a tag twice counts it twice.
        /// </summary>
        public Dictionary<string, int> GetTagsGroupedByMovies()
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            Items.ForEach(movie =>
            {
                movie.GetTags().ForEach(tag =>
                {
                    if (!dic.ContainsKey(tag))
                        dic.Add(tag, 1);
                    else
                        dic[tag]++;

                });
            });
            return dic;
        }

        public IMoviesRepository GetFavoritesMoviesByActors(IEnumerable<IActorLiked> actors)
        {
            // Keeps movies with a spectator note of at least 3 that feature any of the given
            // actors, compared by the Link of each actor's Actor.
            return new MoviesRepository(Items.Where(movie => movie.HasMinSpectatorNote(3) && actors.Any(actor => movie.HasActor(actor.Actor.Link))).ToList());
        }

        public  void ReplaceMovie(int index, IMovieSuggestable movieSuggestable)
        {
            // Throws ArgumentOutOfRangeException when the index is outside the list.
            Items[index] = movieSuggestable;
        }
    }
}
