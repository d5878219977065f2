/*
 * Base record for films, cinemas, series and persons. They are declared as known types so
 * data-contract serialization can carry each of them through a CommonEntity reference. It holds a
 * link, a name, extra names and critics drawn from comments. BsonIgnoreExtraElements lets MongoDB
 * documents that have undeclared fields still load.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Critics;
using System.Xml.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using Common.SharedObject.Cinema;
using Common.SharedObject.ESeries;
using Common.SharedObject.Persons;

namespace Common.SharedObject
{
    [KnownType(typeof(Film))]
    [KnownType(typeof(Cinema.Cinema))]
    [KnownType(typeof(Series))]
    [KnownType(typeof(Person))]
    [DataContract, Serializable]
    [BsonIgnoreExtraElements]
    public class CommonEntity : Data
    {
        public CommonEntity()
        {
            // Extra names start as an empty list, so callers can add alternate names directly.
            ExtraNames = new List<string>();
        }
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<string> ExtraNames { get; set; }

        [DataMember]
        public CriticsFromComments CriticsFromComments { get; set; }

        public override string GetName()
        {
            // Turns escaped ampersands back, e.g. "Fast &amp; Furious" becomes "Fast & Furious". A
            // null Name throws.
            return Name.Replace("&amp;","&");
        }

        public override string GetLink()
        {
            return Link;
        }
    }
}
