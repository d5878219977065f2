/*
 * Tells whether a tracked news item mentions a name by case-sensitive substring search of the
 * title, then the description, then the content, skipping a description or content that is empty.
 */
using Common.News;

namespace Evrifen
{
    public class UserNewsChecker
    {
        private readonly UserNewsTracked _news;
        public UserNewsChecker(UserNewsTracked news)
        {
            _news = news;
        }
        public bool IsCheck(string name)
        {
            return _news.News.Title.Contains(name) ||
                   (!string.IsNullOrEmpty(_news.News.Description) && _news.News.Description.Contains(name)) ||
                   (!string.IsNullOrEmpty(_news.News.Content) && _news.News.Content.Contains(name));
        }
    }
}
