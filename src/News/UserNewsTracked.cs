/*
 * Wraps a news item with a mark flag and a level; each Mark call overwrites both, so the last
 * match decides the level.
 */
using Common.SharedObject.ENews;
namespace Common.News
{
    public class UserNewsTracked
    {
        public UserNewsTracked(SharedObject.ENews.News news)
        {
            News = news;
        }

        public SharedObject.ENews.News News { get;}

        public bool Marked { get; private set; }

        public int Level { get; private set; }

        public void Mark(int level,bool mark=true)
        {
            Marked = mark;
            Level = level;
        }
    }


}
