/*
 * Base for movie suggestion steps. Compute and Inject return the instance so calls can be chained,
 * and the default versions change nothing.
 */
using System.Linq;

namespace Common.Suggestion.Movies.Compiler
{
    public abstract class MoviesToSuggestCompiler
    {
        public MoviesToSuggestArgs Args;
        public IMoviesRepository OutPutMovies { get; protected set; }

        protected MoviesToSuggestCompiler(MoviesToSuggestArgs args)
        {
            Args = args;
        }

        public virtual MoviesToSuggestCompiler Compute()
        {
            return this;
        }

        public virtual MoviesToSuggestCompiler Inject(MoviesToSuggestCompiler injectable)
        {
            return this;
        }

        /// <summary>
        /// Returns false when no output was set or when it is empty.
        /// </summary>
        public virtual bool HasOutPutMovies()
        {
            return OutPutMovies!=null && OutPutMovies.Items.Any();
        }

      
    }
}
