/*
 * Tells whether a filmography child label is a job or a role.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Filmography
{
    [DataContract]
    public enum FilmographyChildLabelType
    {
        [EnumMember]
        Job,

        [EnumMember]
        Role
    }

    
}
