/*
 * Orders the input movies by tag degree along a route cycle and puts the leftovers last. It can
 * also weave another compiler's movies into the result.
 */
using System.Linq;

namespace Common.Suggestion.Movies.Compiler
{
    public class MoviesByTagsToSuggestCompiler : MoviesToSuggestCompiler
    {
        public MoviesByTagsToSuggestCompiler(MoviesToSuggestArgs args) : base(args)
        {
        }

        public override MoviesToSuggestCompiler Compute()
        {
            var tagsToDiscreditFactory = new TagsToDiscreditFactory(Args);

            tagsToDiscreditFactory.Build();

            var routeCycleFactory = new RouteCycleFactory(Args.User, Args.InputMovies.Items.Count());
            routeCycleFactory.Build();

            if (routeCycleFactory.HasRoute())
            {
                // Each route step picks MoviesCount movies at its TagDegree. Picked movies are
                // removed from Args.InputMovies by Link, so later steps and the leftover pass
                // never repeat them.
                routeCycleFactory.RouteCycle.GetElements().ForEach(element =>
                {
                    var moviesSuggestor = new MoviesSuggestorByDegreeBuilder(Args.InputMovies, Args.User,
                        tagsToDiscreditFactory.Tags, element.TagDegree, element.MoviesCount);
                    moviesSuggestor.Compute();

                    // The first step's output object becomes OutPutMovies; later steps append to
                    // it.
                    if (OutPutMovies == null)
                        OutPutMovies = moviesSuggestor.OutPutMovies;
                    else
                        OutPutMovies.Items.AddRange(moviesSuggestor.OutPutMovies.Items);

                    Args.InputMovies.Items.RemoveAll(a =>
                        OutPutMovies.Items.Any(b => a.Link == b.Link));
                });
            }

            // Whatever input is left goes after the ranked picks; with no route there are none.
            if (OutPutMovies == null)
                OutPutMovies = new MoviesRepository();
            OutPutMovies.Items.AddRange(Args.InputMovies.Items);

            return base.Compute();
        }

        public override MoviesToSuggestCompiler Inject(MoviesToSuggestCompiler injectable)
        {
            if (!injectable.HasOutPutMovies()) return this;
            var skip = 0;

            OutPutMovies.Items.Select((m, i) => new {m, index = i}).ToList().ForEach(item =>
            {
                // Replaces positions 5, 10, 15 and so on with the injectable's movies, in order,
                // until those run out; e.g. with 12 movies and 2 injectable ones, only positions 5
                // and 10 change.
                if (item.index <= 0 || item.index % 5 != 0 ||
                    !(skip < injectable.OutPutMovies.Items.Count)) return;
                OutPutMovies.ReplaceMovie(item.index,
                    injectable.OutPutMovies.Items.ElementAt(skip));

                skip++;
            });

            return base.Inject(injectable);
        }
    }
}
