/*
 * Names the two ways movies to suggest are compiled: by tags or by favorite actors.
 */
namespace Common.Suggestion.Movies
{
    public enum MoviesToSuggestCompilerType
    {
        ByTags,
        ByFavoritesActors
    }

}
