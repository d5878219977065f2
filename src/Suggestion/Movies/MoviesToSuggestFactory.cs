/*
 * Produces the movies to suggest to a user by combining a by-tags compiler and a
 * by-favourite-actors compiler with the user's stored suggestion record. The record is loaded from
 * MongoDB in the constructor. Build then either builds and stores a new suggestion list or adds
 * the stored movies to the output, and finally drops the movies the user already has. OutPutMovies
 * stays null until Build runs, and can stay null afterwards.
 */
using System.Linq;
using Common.CineData;
using Common.SharedObject;
using Common.Suggestion.Movies.Compiler;

namespace Common.Suggestion.Movies
{
    public class MoviesToSuggestFactory
    {
        public IMoviesRepository OutPutMovies { get; private set; }

        private IMoviesToSuggest _moviesToSuggest;
        private MoviesToSuggestArgs _args;

        public MoviesToSuggestFactory(MoviesToSuggestArgs args)
        {
            _args = args;
            _moviesToSuggest = MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(_args.User.Id);
        }

        public void Build()
        {
            // Both compilers run on every Build, even when the stored record ends up being used.
            MoviesToSuggestCompiler byTags = MoviesToSuggestCompilerFabric.Instance.Get(
                                   MoviesToSuggestCompilerType.ByTags,
                                  _args)
                                    .Compute();

            // favorites actors
            MoviesToSuggestCompiler byFavoriteActors = MoviesToSuggestCompilerFabric.Instance.Get(
                                   MoviesToSuggestCompilerType.ByFavoritesActors,
                                  _args)
                                    .Compute();

            var compiler = byTags.Inject(byFavoriteActors);

            if(compiler.HasOutPutMovies())
                OutPutMovies = compiler.OutPutMovies;


            // A new list is built when there is no stored record or the record asks to be
            // recomputed; otherwise the movies found from the stored links are added to whatever
            // the compilers produced.
            if (_moviesToSuggest == null || _moviesToSuggest.ToCompute())
            {
                // Falls back to every input movie when the compilers produced nothing.
                if(OutPutMovies == null)
                    OutPutMovies = _args.InputMovies;
            
                if(OutPutMovies != null)
                    BuildMoviesToSuggest();
            }
            else
            {
                ResetFromDatabase();
            }

            RemoveMoviesAreadySeen();

        }

        private void BuildMoviesToSuggest()
        {

            // Passing the stored record lets the builder keep its Id.
            MoviesToSuggestBuilder moviesToSuggest = new MoviesToSuggestBuilder(OutPutMovies, _args.User, _moviesToSuggest);
            moviesToSuggest.Build();
            moviesToSuggest.Persist();
        }

        private void RemoveMoviesAreadySeen()
        {
            if (OutPutMovies == null)
                return;

            // Runs after persisting, so a stored link to a movie the user has since seen stays in
            // the record but is not returned.
            OutPutMovies.Items.RemoveAll(a => _args.User.GetMovies().Any(b => a.Link == b.GetLink()));
        }

        private void ResetFromDatabase()
        {
            _moviesToSuggest.Items.ForEach(item =>
            {
                // A stored link missing from the input is skipped, and a link present twice in the
                // input makes SingleOrDefault throw.
                var movie = _args.InputMovies.Items.SingleOrDefault(a => a.Link == item.Link);
                if (movie != null)
                {
                    // The repository is created only on the first match, so when the compilers
                    // gave nothing and no stored link is found, OutPutMovies stays null.
                    if(OutPutMovies == null) 
                        OutPutMovies = new MoviesRepository();
                    OutPutMovies.Items.Add(movie);
                }
            });
        }
    }
}
