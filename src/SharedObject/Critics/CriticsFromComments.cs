using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
    /// <summary>
    /// Critics drawn from an entity's comments.
    /// </summary>
    [DataContract]
    [Serializable]
    public class CriticsFromComments
    {
    }
}
