/*
 * Checks shared data objects: enum values survive DataContractSerializer, genre descriptions are
 * found by exact key, CategoryBase sorts and compares by Name, CommonEntity.GetName unescapes
 * ampersands, and Trailer validation needs a name, a link and a date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Common.SharedObject;
using Common.SharedObject.Conversation;
using Xunit;

namespace Common.Tests
{
    public class SharedObjectTests
    {
        /// <summary>
        /// Round-trips a value through XML in memory, using one serializer both to write and to
        /// read.
        /// </summary>
        private static T ContractRoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Rewinding is required; otherwise ReadObject starts at the end of the stream that
                // was just written.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void LikedMovieTypeAndNoteChoiceGoThroughContractSerialization()
        {
            Assert.Equal(ElementLikedMovieType.AskForAdvice, ContractRoundTrip(ElementLikedMovieType.AskForAdvice));
            Assert.Equal(NoteOptionsChoiceType.Mediocre, ContractRoundTrip(NoteOptionsChoiceType.Mediocre));
        }

        [Fact]
        public void GenreIsDescribedByItsExactKey()
        {
            var entities = CategoriesQuestions.Instance.Entities;

            Assert.Equal("les films de comédie", entities["comédie"]);
            Assert.Equal("les films d'aventure \n (ex. Pirates des Caraïbes)", entities["aventure"]);
            // Keys are case-sensitive, so the capitalised form is absent.
            Assert.False(entities.ContainsKey("Comédie"));
        }

        [Fact]
        public void CategoriesSortOrdinallyByNameAndAreEqualByName()
        {
            var categories = new List<CategoryBase>
            {
                new CategoryBase { Name = "action" },
                new CategoryBase { Name = "Zombie" },
                new CategoryBase { Name = "drame" }
            };

            categories.Sort();

            // Ordinal order puts uppercase before lowercase, because 'Z' has a lower character
            // code than 'a'.
            Assert.Equal(new[] { "Zombie", "action", "drame" }, categories.ConvertAll(a => a.Name));
            // Any category compares greater than null.
            Assert.Equal(1, categories[0].CompareTo(null));
            // A non-category argument throws exactly Exception, since Assert.Throws rejects
            // subclasses.
            Assert.Throws<Exception>(() => categories[0].CompareTo("Zombie"));
            // Equality looks only at Name, case-sensitively; Link is ignored.
            Assert.True(new CategoryBase { Name = "drame", Link = "a" }.Equals(new CategoryBase { Name = "drame", Link = "b" }));
            Assert.False(new CategoryBase { Name = "drame" }.Equals(new CategoryBase { Name = "Drame" }));
        }

        [Fact]
        public void EntityNameTurnsEscapedAmpersandsBack()
        {
            var entity = new CommonEntity { Name = "Fast &amp; Furious" };

            Assert.Equal("Fast & Furious", entity.GetName());
        }

        [Fact]
        public void TrailerIsValidatedOnlyWithNameLinkAndDate()
        {
            var trailer = new Trailer("http://films.example/t1", "Dune", new DateTime(2024, 3, 1), "dune.jpg");

            Assert.True(trailer.IsValidated());
            Assert.Equal("http://films.example/t1", trailer.Video.Link);
            Assert.False(new Trailer().IsValidated());
            // An empty name fails validation even though a link and a date are given.
            Assert.False(new Trailer("http://films.example/t1", "", new DateTime(2024, 3, 1), null).IsValidated());
        }
    }
}
