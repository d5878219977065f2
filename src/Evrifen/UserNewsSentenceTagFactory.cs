/*
 * Appends a sentence naming one of the user's favourite themes to the news text, unless the text
 * already contains that theme's name, and marks the news item when it does add one.
 */
using System;
using Common.News;
using Common.SharedObject.Conversation;
using Evrifen.Service.Utilities;

namespace Evrifen
{
    public class UserNewsSentenceTagFactory : UserNewsSentenceFactory
    {
        private ElementLiked _tag;

        public UserNewsSentenceTagFactory(UserNewsTracked news, ElementLiked element, string text) : base(news, text)
        {
            _tag = element;
        }

        public override void Buid()
        {
            base.Buid();
            if (IsRepeat())
                return;

            TextBuild += (Utility.IsNullOrEmpty(Text) ? "on " : "On ");
            TextBuild += $" {TextIntro} le thème de '{_tag.Name}' (un de vos thèmes favoris). ";
            News.Mark(2, true);
        }

        /// <summary>
        /// Varies the wording with earlier sentences: text containing " évoque aussi" gets " évoque
        /// également", text with only " évoque " gets " évoque aussi", and any other text gets "
        /// évoque ". The order of the tests matters, because " évoque aussi" also contains " évoque
        /// ".
        /// </summary>
        protected override void SetTextIntro()
        {
            if (Text.Contains(" évoque aussi"))
                TextIntro = " évoque également";
            else if(Text.Contains(" évoque "))
                TextIntro = " évoque aussi";
            else 
                TextIntro = " évoque ";
        }

        protected override  bool IsRepeat()
        {
            // Case-sensitive substring test on the theme name.
            return Text.Contains(_tag.Name);
        }
    }
}
