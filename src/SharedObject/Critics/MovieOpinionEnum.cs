/*
 * Names a critic's opinion of a movie, with None as 0 and the default.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Critics
{
    [DataContract]
    public enum MovieOpinionEnum
    {
        [EnumMember]
        None,

        [EnumMember]
        Excellent,

        [EnumMember]
        JustGood,

        [EnumMember]
        Bad
    }
}
