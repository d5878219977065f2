/*
 * Names the sources news items come from.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.ENews
{
    [DataContract]
    public enum NewsProviderType
    {
        [EnumMember]
        Allocine,

        [EnumMember]
        CommeauCinema, 
    }
}
