using System.Collections.Generic;
using Common.CineData.Base;

namespace Common.CineData
{
    /// <summary>
    /// The list of movies stored for a user. It asks to be computed again until it is locked, and
    /// once every movie in it was suggested.
    /// </summary>
    public interface IMoviesToSuggest
    {
        string Id { get; }
        List<MoviesToSuggestItem> Items { get; }
        void LockCompile();
        bool ToCompute();
    }
}
