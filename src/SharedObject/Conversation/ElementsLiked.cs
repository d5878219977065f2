using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// A list of what the user liked: movies or people. Elements starts empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ElementsLiked<T>
    {
        public ElementsLiked()
        {
            Elements = new List<T>();
        }

        [DataMember]
        public List<T> Elements { get; set; }
    }
}
