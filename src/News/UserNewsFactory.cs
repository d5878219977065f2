/*
 * Builds a short French news summary for one user, along with the ordered list of news to show.
 * Compute checks each news item from the last day against the user's well-rated movies, the first
 * actor of each given cinema movie, the liked persons and the liked tags. A hit appends a sentence
 * or a mark and records the news. Unmatched news follow the matched ones, and the text then gets
 * its opening and closing.
 */
using System;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;
using Common.SharedObject.ENews;
using Evrifen;
using Evrifen.Service.Utilities;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Common.SharedObject.PersonBases;

namespace Common.News
{
    public enum UserNewsSentenceType
    {
        Movie,
        CinemaActor,
        MovieActor,
        Tag,
        Behind

    }
    public class UserNewsFactory
    {
        private readonly IList<UserNewsTracked> _news;
        private readonly UserConversations _user;
        private readonly IList<Cinema> _movies;
        public IList<UserNewsTracked> UserNews { get; private set; }

        public string Text { get; private set; } = "";
        /// <summary>
        /// This is a soft limit, checked before a sentence is added; e.g. text at 170 characters
        /// still takes one more sentence and may end past 180.
        /// </summary>
        const int maxlengthText = 180;
        private readonly string intro;
        private UserNewsFactory()
        {
            intro = Utility.GetRndStr("Aujourd'hui dans l'actu, ; Dans les news d'aujourd'hui, ; Dans les top d'aujourd'hui, ", ";");
            UserNews = new List<UserNewsTracked>();
        }

        public UserNewsFactory(IEnumerable<SharedObject.ENews.News> news,UserConversations user) : this()
        {
            _news = news.Select(a=>new UserNewsTracked(a)).ToList();
            _user = user;
        }

        /// <summary>
        /// Only this constructor sets _movies; with the other one the cinema-actor pass is skipped.
        /// </summary>
        public UserNewsFactory(IEnumerable<SharedObject.ENews.News> news,UserConversations user,List<Cinema> movies) : this(news,user)
        {
            _movies = movies;
        }

        /// <summary>
        /// The builder receives the current Text so it can avoid repeating a movie and pick its
        /// wording; the news is recorded even when the builder adds no text.
        /// </summary>
        private void Compute(UserNewsSentenceType type,UserNewsTracked news,object model)
        {
            var sentence = UserNewsSentenceFabric.Instance.Get(type, news, model, Text);
            sentence.Buid();
            Text += sentence.TextBuild;
            Add(news);
        }
        public void Compute()
        {
            // Only news dated within the past 24 hours can produce sentences or marks.
            _news.Where(a=>a.News.Date>DateTime.Now.AddDays(-1)).ForEach(news =>
            {
                var checker=new UserNewsChecker(news);
                _user.Movies.Elements.OrderByDescending(a=>a.Degree).Where(a => a.Degree > 3).ForEach(movie =>
                {
                    if (checker.IsCheck(movie.Movie.Name) && Text.Length<maxlengthText)
                    {
                        Compute(UserNewsSentenceType.Movie,news,movie);
                    }
                });

                if (_movies != null)
                _movies.Where(a=>a.Actors.Any()).ForEach(movie =>
                {
                    if (checker.IsCheck(movie.Actors[0].FullName) && Text.Length < maxlengthText)
                    {
                        Compute(UserNewsSentenceType.CinemaActor,news,movie);
                    }
                });

                // Liked persons only mark the news at level 1 and record it; they add no text, so
                // the length limit is not checked here.
                if (_user.Persons != null)
                _user.Persons.Elements.Where(a=>a.Degree>3).ForEach(person =>
                {
                    if (checker.IsCheck(person.FullName))
                    {
                        news.Mark(1);
                        Add(news);
                    }
                });

                _user.TagsLikedForMovies.Elements.OrderByDescending(a=>a.Degree).Where(a => a.Degree > 4).ForEach(tag =>
                {
                    if (checker.IsCheck(tag.Name) && Text.Length < maxlengthText)
                    {
                        Compute(UserNewsSentenceType.Tag,news,tag);
                    }
                });
            });

            // News not recorded by a match are appended afterwards, which keeps matched news first
            // in UserNews.
            _news.ExceptBy(UserNews, e => e.News.Link).ForEach(a=>
            {
                Add(a);
            });


            if (string.IsNullOrEmpty(Text))
                Text = "Voici quelques news qui vont vous intéresser!";
            else
            {
                Text = intro + Text + "\n Et d'autres news qui peuvent vous intéresser.";
            }
          
            Text = Utility.RemoveBlankSpace(Text); 
        }
        private void Add(UserNewsTracked news)
        {
            // News are compared by Link, so the first record of a link wins.
            if (UserNews.All(a => a.News.Link != news.News.Link))
                UserNews.Add(news);
        }


    }
}
