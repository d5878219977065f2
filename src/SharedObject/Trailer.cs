/*
 * A trailer entry with the entity's name and link, a date, and a Video built from the same data.
 * It also implements IRssParserModel.
 */
using System;
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;

namespace Common.SharedObject
{
    [DataContract]
    public class Trailer:Data, IRssParserModel
    {
        [DataMember]
        public string EntityName { get; set; }
        [DataMember]
        public string EntityLink { get; set; }
        [DataMember]
        public Video Video { get; set; }
        [DataMember]
        public DateTime Date { get; set; }

        public Trailer()
        {
            
        }
        /// <summary>
        /// The video reuses the link and title, so at construction Video.Link equals EntityLink and
        /// Video.Title equals EntityName.
        /// </summary>
        public Trailer(string link, string title, DateTime date, string photo)
        {
            EntityLink = link;
            EntityName = title;
            Date = date;
            Video = new Video()
            {
                Link = EntityLink,
                Title =EntityName,
                Image = photo
            };
        }
        public bool IsValidated()
        {
            // Valid only when the name and link are non-empty and the date has been set, because a
            // default DateTime equals MinValue.
            return !Utility.IsNullOrEmpty(EntityName) && !Utility.IsNullOrEmpty(EntityLink) && Date > DateTime.MinValue;
        }
    }
}
