/*
 * Reads system-liked elements by one degree or by several degrees.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Conversation
{
    public interface IElementsSystemLiked
    {
        bool HasElements(int degree);
        /// <summary>
        /// tagsToRemoves is optional and defaults to null.
        /// </summary>
        List<string> GetElements(int degree, List<string> tagsToRemoves = null);
        List<string> GetElements(List<int> degree);
    }
}
