/*
 * Serializable person entity that derives from CommonEntity and adds no members of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Persons
{
    [DataContract]
    [Serializable]
    public class Person : CommonEntity
    {
    }
}
