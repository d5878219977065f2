using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// Where the user said they are.
    /// </summary>
    [DataContract]
    [Serializable]
    public class UserLocation
    {
    }
}
