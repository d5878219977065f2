using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// A stored source of movies that a page parser reads.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ContributionMoviesProvider : Data
    {
    }
}
