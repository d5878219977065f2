using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// A tag or category the user liked, with how much (its degree).
    /// </summary>
    [DataContract]
    [Serializable]
    public class ElementLiked : IElementLiked
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Degree { get; set; }

        public bool HasThisDegree(int degree)
        {
            return Degree == degree;
        }

        public string GetName()
        {
            return Name;
        }
    }
}
