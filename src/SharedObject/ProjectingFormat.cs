/*
 * A named format with its Seance entries. Seances starts as an empty list, so it is never null on
 * a new instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Serializable]
    public class ProjectingFormat
    {
        public ProjectingFormat()
        {
            Seances = new List<Seance>();
        }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<Seance> Seances { get; set; }
    }
}
