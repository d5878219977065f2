using System;
using System.Runtime.Serialization;
using Common.SharedObject.Conversation;

namespace Common.SharedObject
{
    /// <summary>
    /// The link and name of a film, as an award item or a liked movie points at it.
    /// </summary>
    [DataContract]
    [Serializable]
    public class FilmBase : IFilmBase
    {
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string Name { get; set; }
    }
}
