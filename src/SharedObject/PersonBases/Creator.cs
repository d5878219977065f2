/*
 * A credited person as creator, adding nothing to PersonBase.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.PersonBases
{
    [DataContract]
    [Serializable]
    public class Creator : PersonBase
    {
    }
}
