/*
 * A news item stored as its own document, with a date, link, title, description and content.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.ENews
{
    /// <summary>
    /// A stored news item, known by its link.
    /// </summary>
    [DataContract]
    [Serializable]
    public class News : Data
    {
        /// <summary>
        /// Program fills only Date, Link and Title, and leaves Description and Content null.
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Content { get; set; }
    }
}
