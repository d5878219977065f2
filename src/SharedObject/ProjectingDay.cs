/*
 * One date together with its ProjectingRoom entries. Rooms starts empty, so callers can add to it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [Serializable]
    public class ProjectingDay
    {
        public ProjectingDay()
        {
            Rooms =new List<ProjectingRoom>();
        }

        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public List<ProjectingRoom> Rooms { get; set; }
    }
}
