/*
 * A film entity that adds nothing to CommonEntity.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Serializable]
    public class Film : CommonEntity
    {
    }
}
