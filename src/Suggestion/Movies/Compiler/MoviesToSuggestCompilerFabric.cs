/*
 * Maps each compiler type to a constructor; Get builds a new compiler for the given arguments on
 * every call.
 */
using System;
using System.Collections.Generic;

namespace Common.Suggestion.Movies.Compiler
{
    public class MoviesToSuggestCompilerFabric : Dictionary<MoviesToSuggestCompilerType, Func<MoviesToSuggestArgs,MoviesToSuggestCompiler>>
    {
        private MoviesToSuggestCompilerFabric()
        {
            Add(MoviesToSuggestCompilerType.ByTags, args=>new MoviesByTagsToSuggestCompiler(args));
            Add(MoviesToSuggestCompilerType.ByFavoritesActors, args => new MoviesByFavoritesActorToSuggestCompiler(args));
        }

        public static MoviesToSuggestCompilerFabric Instance { get; } = new MoviesToSuggestCompilerFabric();

        public MoviesToSuggestCompiler Get(MoviesToSuggestCompilerType type,MoviesToSuggestArgs args)
        {
            // Only ByTags and ByFavoritesActors are registered; any other type makes the
            // dictionary indexer throw KeyNotFoundException.
            return this[type](args);
        }

    }
}
