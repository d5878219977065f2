using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Category
{
    /// <summary>
    /// A stored category summary.
    /// </summary>
    [DataContract(Namespace = "")]
    [Serializable]
    public class CategoryResum : CategoryBase
    {
    }
}
