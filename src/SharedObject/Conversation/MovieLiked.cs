using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversation
{
    /// <summary>
    /// A movie the user rated: Pattern is the ElementLikedMovieType's name, Degree how much it was
    /// liked, and Roles the roles rated in it. Roles starts empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class MovieLiked : IMovieLikable
    {
        public MovieLiked()
        {
            Roles = new List<RoleLiked>();
        }

        [DataMember]
        public string Pattern { get; set; }
        [DataMember]
        public int Degree { get; set; }
        [DataMember]
        public FilmBase Movie { get; set; }
        [DataMember]
        public List<RoleLiked> Roles { get; set; }

        IFilmBase IMovieLikable.Movie => Movie;

        public List<RoleLiked> GetRoles()
        {
            return Roles;
        }

        public string GetLink()
        {
            return Movie.Link;
        }
    }
}
