/*
 * Describes a user to suggest to: id, movies in all or by type, last movie link, liked tags,
 * categories and actors, and links already suggested.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Conversation
{
    public interface IUserSuggestable
    {
        string Id { get; set; }

        bool HasMovies();

        string GetLastMovieLink();

        bool AreadySuggested(string link);

        IElementsSystemLiked GetTagsLiked();

        IElementsSystemLiked GetCategoriesLiked();

        IList<IMovieLikable> GetMovies(ElementLikedMovieType type);

        IList<IMovieLikable> GetMovies();

        IEnumerable<IActorLiked> GetFavoritesActors();
    }
}
