/*
 * Stores Commentator documents in a MongoDB collection, inserting or replacing each one depending
 * on whether a document with the same Link already exists. The list Add looks up each item with
 * GetCommentatorByLink and sends it either to Update or to the base class's single-item Add.
 */
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.SharedObject.PersonBases;
using MongoDB.Driver;
using MoreLinq;

namespace Common.Data.CollectionFactory
{

    public class CommentatorCollectionFactory : CollectionFactory<Commentator>
    {
        public CommentatorCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        public void Update(Commentator commentator)
        {
            var filter = Builders<Commentator>.Filter.Eq(s => s.Id, commentator.Id);

            Db.GetCollection<Commentator>(CollectionName).ReplaceOneAsync(filter, commentator).Wait();
        }

        public Commentator GetCommentatorByLink(string link)
        {
            // Returns null when no document has this Link; if several share it, SingleOrDefault
            // throws.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public void Add(List<Commentator> commentators)
        {
            commentators.AsParallel().ForEach(commentator =>
            {
                var dbCommentator = GetCommentatorByLink(commentator.Link);

                if (dbCommentator != null)
                    Update(commentator);

                else Add(commentator);
            });

        }
    }
}
