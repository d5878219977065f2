using System.Runtime.Serialization;

namespace Common.SharedObject
{
    /// <summary>
    /// How a rating compares with a threshold, e.g. above 3.5.
    /// </summary>
    [DataContract]
    public enum NoteOperatorEnum
    {
        [EnumMember]
        Above,
        [EnumMember]
        Below
    }
}
