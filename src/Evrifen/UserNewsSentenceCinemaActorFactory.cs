/*
 * Appends a sentence about a film's first actor to the news text after the base class builds its
 * part, and skips it when the text already names that actor or that film.
 */
using Common.News;
using Common.SharedObject.Cinema;
using Common.SharedObject.Conversation;
using Evrifen.Service.Utilities;

namespace Evrifen
{
    public class UserNewsSentenceCinemaActorFactory : UserNewsSentenceFactory
    {
        private readonly Cinema _cinema;

        public UserNewsSentenceCinemaActorFactory(UserNewsTracked news, Cinema cinema, string text) : base(news, text)
        {
            _cinema = cinema;
        }

        public override void Buid()
        {
            base.Buid();

            if(IsRepeat())
                return;

            // Starts with lowercase "on " when Utility.IsNullOrEmpty(Text) holds, and with "On "
            // otherwise.
            TextBuild += (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
            TextBuild += $" {TextIntro} '{_cinema.Actors[0].FullName}' qui a joué dans le film {_cinema.Name}. ";
            // Mark is reached only when a sentence was actually added; a repeat returns before it.
            News.Mark(3, true);
        }

        protected override bool IsRepeat()
        {
            // Needs at least one actor, since Actors[0] throws on an empty list; the substring
            // match also counts a film name that appears inside a longer word.
            return Text.Contains(_cinema.Actors[0].FullName) || Text.Contains(_cinema.Name);
        }
    }
}
