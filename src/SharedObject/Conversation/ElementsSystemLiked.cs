/*
 * Holds a user's liked tags or categories, each with a degree. It answers queries that filter the
 * names by degree. Type only labels which kind the list holds, and nothing here reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// The user's liked categories or tags, as Type says. Elements starts empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ElementsSystemLiked : IElementsSystemLiked
    {
        public ElementsSystemLiked()
        {
            Elements = new List<ElementLiked>();
        }

        [DataMember]
        public ElementSystemLikedType Type { get; set; }
        [DataMember]
        public List<ElementLiked> Elements { get; set; }

        /// <summary>
        /// True when at least one element was liked at exactly this degree, and false on an empty
        /// list.
        /// </summary>
        public bool HasElements(int degree)
        {
            return Elements.Any(a => a.HasThisDegree(degree));
        }

        /// <summary>
        /// Names liked at this degree, less those in tagsToRemoves.
        /// </summary>
        public List<string> GetElements(int degree, List<string> tagsToRemoves = null)
        {
            // Given "science-fiction" at 5 and "mafia" at 4, GetElements(5) yields
            // ["science-fiction"]. GetElements(5, ["science-fiction"]) yields an empty list. A
            // null exclusion list keeps every match.
            return Elements.Where(a => a.HasThisDegree(degree))
                .Select(a => a.GetName())
                .Where(name => tagsToRemoves == null || !tagsToRemoves.Contains(name))
                .ToList();
        }

        /// <summary>
        /// Keeps elements whose degree is any of the given ones, in stored order. With the example
        /// above, [4, 5] yields both names, and an empty list yields none.
        /// </summary>
        public List<string> GetElements(List<int> degree)
        {
            return Elements.Where(a => degree.Any(a.HasThisDegree)).Select(a => a.GetName()).ToList();
        }
    }
}
