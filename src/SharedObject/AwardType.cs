using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// Status of an award item: nominated or won.
    /// </summary>
    [DataContract]
    public enum AwardType
    {
        [EnumMember]
        Nominated,
        [EnumMember]
        Winner
    }
}
