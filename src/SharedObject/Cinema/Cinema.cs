/*
 * Describes a movie for storage and for the suggestion code. Through IMovieSuggestable it exposes
 * its lists, a note threshold test and an actor test by link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Cinema
{
    /// <summary>
    /// A movie of the program, with its actors, categories, tags and spectators' note. The lists
    /// start empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class Cinema : CommonEntity, IMovieSuggestable
    {
        /// <summary>
        /// Creating the lists here lets callers add to Actors or Tags right away, as NewCinema in
        /// Program does.
        /// </summary>
        public Cinema()
        {
            Actors = new List<Actor>();
            Categories = new List<string>();
            Tags = new List<string>();
        }

        [DataMember]
        public List<Actor> Actors { get; set; }
        [DataMember]
        public List<string> Categories { get; set; }
        [DataMember]
        public List<string> Tags { get; set; }
        [DataMember]
        public double SpectatorNote { get; set; }

        /// <summary>
        /// Returns the list itself, not a copy, so a caller's changes alter this cinema.
        /// </summary>
        public List<string> GetCategories()
        {
            return Categories;
        }

        public List<string> GetTags()
        {
            return Tags;
        }

        /// <summary>
        /// The double note is compared with an int threshold. A note of 4 passes 4, but 3.5 fails
        /// 4.
        /// </summary>
        public bool HasMinSpectatorNote(int note)
        {
            return SpectatorNote >= note;
        }

        /// <summary>
        /// Matches on the actor's link only. An actor with the right full name but another link
        /// does not count.
        /// </summary>
        public bool HasActor(string actorLink)
        {
            return Actors.Any(a => a.Link == actorLink);
        }
    }
}
