/*
 * Names a person's part in a film: director, actor, script writer, producer, music or participant.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Filmography
{
    [DataContract]
    [Flags]
    public enum FilmographyType
    {
        [EnumMember]
        Director,

        [EnumMember]
        Actor,

        [EnumMember]
        ScriptWriter,

        [EnumMember]
        Producer,

        [EnumMember]
        Music,

        /// <summary>
        /// Participant has no EnumMember attribute, unlike the others.
        /// </summary>
        Participant
    }

    
}
