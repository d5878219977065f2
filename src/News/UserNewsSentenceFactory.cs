/*
 * Base for the builders that turn one matched news item into a French sentence, given the text
 * written so far. The movie builder writes a sentence only for a movie the user has seen and liked
 * that the text does not already name.
 */
using Common.SharedObject.Conversation;
using System;
using Evrifen.Service.Utilities;

namespace Common.News
{
    public abstract class UserNewsSentenceFactory
    {
        protected readonly UserNewsTracked News;

        protected abstract bool IsRepeat();

        protected UserNewsSentenceFactory(UserNewsTracked news,string text)
        {
            News = news;
            Text = text;
        }

        protected string Text { get; set; }

        public string TextBuild { get; set; }

        protected string TextIntro { get; set; }

        public virtual void Buid()
        {
            SetTextIntro();
        }

        protected virtual void SetTextIntro()
        {
            // The wording moves with the text so far: with none yet it is 'parle de'; after one
            // 'parle de ' it becomes 'parle aussi de'; once 'parle aussi de ' appears, every later
            // sentence gets 'parle également de'.
            if (Text.Contains("parle aussi de "))
                TextIntro = "parle également de";
            else if (Text.Contains("parle de "))
                TextIntro = " parle aussi de";
            else TextIntro= "parle de";
        }
    }

    public class UserNewsSentenceMovieFactory : UserNewsSentenceFactory
    {
        private readonly MovieLiked _movieLiked;

        public UserNewsSentenceMovieFactory(UserNewsTracked news,MovieLiked model,string text) : base(news,text)
        {
            _movieLiked = model;
        }

        public override void Buid()
        {
            base.Buid();

            if (IsRepeat()) return;

            if (_movieLiked.Pattern != ElementLikedMovieType.AlreadySeenAndLiked.ToString()) return;
            // The lowercase 'on' is used when nothing is written yet, since the caller puts its
            // opening phrase in front of the first sentence.
            TextBuild += (Utility.IsNullOrEmpty(Text) ? "on " : "On ");

            TextBuild += $" {TextIntro} '{_movieLiked.Movie.Name}'. ";
            News.Mark(4);
        }

        protected override bool IsRepeat()
        {
            return Text.Contains(_movieLiked.Movie.Name);
        }
    }
}
