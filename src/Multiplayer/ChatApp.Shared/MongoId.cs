/*
 * Gives a MongoDB ObjectId key that MessagePack skips, so it is stored but never sent.
 */
using MessagePack;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace ChatApp.Shared
{
    public class MongoId
    {
        [BsonId][IgnoreMember] public ObjectId Id { set; get; }
    }
}
