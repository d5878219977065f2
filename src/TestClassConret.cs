/*
 * Two test types for serialisation: the base holds a name and an ObjectId that serves as the
 * MongoDB _id, and the subclass adds a first name.
 */
using System.Runtime.Serialization;
using Common;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;


namespace Common
{
    [DataContract]
    public class TestClassSerialisation
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember, BsonId]
        public ObjectId Id { get; set; }
    }

    [DataContract]
    public class TestClassConret : TestClassSerialisation
    {
        [DataMember]
        public string FirstName { get; set; }
    }
}
