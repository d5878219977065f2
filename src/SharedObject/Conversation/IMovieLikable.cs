/*
 * Gives a likable movie's roles, link and the film behind it.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Conversation
{
    public interface IMovieLikable
    {
        List<RoleLiked> GetRoles();
        string GetLink();
        IFilmBase Movie { get; }
    }
}
