/*
 * A room record with a name, an address, tags, latitude and longitude stored as strings, and the
 * formats it offers with their seances. Both lists start empty in the constructor. GetName returns
 * Name for code that works with Data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Serializable]
    public class ProjectingRoom : Data
    {
        public ProjectingRoom()
        {
            Formats =new List<ProjectingFormat>();
            Tags = new List<string>();
        }

        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<string> Tags { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string Lat { get; set; }
        [DataMember]
        public string Long { get; set; }
        [DataMember]
        public List<ProjectingFormat> Formats { get; set; }

        public override string GetName()
        {
            return Name;
        }
    }
}
