using System.Collections.Generic;

namespace Common.SharedObject.Cinema
{
    /// <summary>
    /// A movie as seen by the suggestion code: its link, categories, tags, spectators' note and
    /// actors.
    /// </summary>
    public interface IMovieSuggestable
    {
        string Link { get; }
        List<string> GetCategories();
        List<string> GetTags();
        bool HasMinSpectatorNote(int note);
        bool HasActor(string actorLink);
    }
}
