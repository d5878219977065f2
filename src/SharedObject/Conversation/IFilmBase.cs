/*
 * Exposes the link and name of a film.
 */
namespace Common.SharedObject.Conversation
{
    public interface IFilmBase
    {
        string Link { get; }
        string Name { get; }
    }

    
}
