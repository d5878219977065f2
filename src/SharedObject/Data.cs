using System;
using System.Runtime.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    /// <summary>
    /// Base of every stored document. Id is the document's _id, kept as text and stored as an
    /// ObjectId, which the driver generates on insert while Id is null.
    /// </summary>
    [DataContract]
    [Serializable]
    public abstract class Data
    {
        [DataMember]
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }

        public virtual string GetName()
        {
            return null;
        }

        public virtual string GetLink()
        {
            return null;
        }
    }
}
