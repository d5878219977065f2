/*
 * Pairs a numeric note with a NoteOperatorEnum value, and both are serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Serializable]
    public class NoteArgumentEnity
    {
        [DataMember]
        public double Note { get; set; }
        [DataMember]
        public NoteOperatorEnum Operator { get; set; }
    }
}
