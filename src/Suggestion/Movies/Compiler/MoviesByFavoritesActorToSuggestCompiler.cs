/*
 * Suggests the input movies chosen by the user's favourite actors; with no favourite actors
 * OutPutMovies stays unset, so HasOutPutMovies is false.
 */
using System.Linq;
using Common.Suggestion.Movies.FavoritesActors;

namespace Common.Suggestion.Movies.Compiler
{
    public class MoviesByFavoritesActorToSuggestCompiler : MoviesToSuggestCompiler
    {
        public MoviesByFavoritesActorToSuggestCompiler(MoviesToSuggestArgs args) : base(args)
        {
        }

        public override MoviesToSuggestCompiler Compute()
        {
            var favoritesActors = Args.User.GetFavoritesActors();

            if (favoritesActors.Any())
                OutPutMovies = Args.InputMovies.GetFavoritesMoviesByActors(favoritesActors);

            return base.Compute();
        }
    }
}
