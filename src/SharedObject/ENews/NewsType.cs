/*
 * Names the kinds of news item.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.ENews
{
    [DataContract]
    public enum NewsType
    {
        [EnumMember]
        Shooting,

        [EnumMember]
        Stars,

        [EnumMember]
        BoxOffice,

        [EnumMember]
        ProgrammTV,

        [EnumMember]
        Unusual,

        /// <summary>
        /// None is last, value 5, so the default value 0 is Shooting.
        /// </summary>
        [EnumMember]
        None
    }

}
