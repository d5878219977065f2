/*
 * Plans a sequence of (tag degree, movie count) steps that together cover at least the requested
 * number of movies. RouteCycleModels is the plan list, with queries on its degrees.
 * RouteCycleFactory keeps only those of the degrees 5, 4 and 3 at which the user has liked tags.
 * It then loops, giving the first kept degree 3 movies per pass and the others 1, until the count
 * runs out. RouteCycle stays empty until Build runs.
 */
using System.Collections.Generic;
using System.Linq;
using Common.CineData;
using Common.SharedObject.Conversation;

namespace Common.Suggestion.Movies
{
    public class RouteCycleModel
    {
        public int TagDegree { get; set; }
        public int MoviesCount { get; set; }
    }

    /// <summary>
    /// IRouteCycleModels.Count() is implemented explicitly because List already has a Count
    /// property.
    /// </summary>
    public class RouteCycleModels : List<RouteCycleModel>, IRouteCycleModels
    {
        public void Add(int degree, int moviesCount)
        {
            this.Add(new RouteCycleModel
            {
                TagDegree = degree,
                MoviesCount = moviesCount,
            });
        }

        public bool HasElements()
        {
            return this.Any();
        }

        public bool HasDegree(int tagDegree)
        {
            return this.Any(a => a.TagDegree == tagDegree);
        }

        /// <summary>
        /// True when this degree is the highest in the plan. It throws on an empty list, so callers
        /// check HasElements first.
        /// </summary>
        public bool IsMaxDegree(int tagDegree)
        {
            return this.Max(a => a.TagDegree) == tagDegree;
        }

        int IRouteCycleModels.Count()
        {
            return this.Count;
        }

        /// <summary>
        /// Returns a copy, so changing the returned list does not alter the plan.
        /// </summary>
        public List<RouteCycleModel> GetElements()
        {
            return this.ToList();
        }

        /// <summary>
        /// True when the degree is below the plan's highest degree and at or above every other
        /// planned degree; with planned degrees {5,4}, 4 gives true and 3 gives false. Like
        /// IsMaxDegree, it throws on an empty plan.
        /// </summary>
        public bool IsAfterMaxDegree(int degree)
        {
            var maxDegree = this.Max(a => a.TagDegree);
            return degree < maxDegree && this.All(a => a.TagDegree == maxDegree || degree >= a.TagDegree);
        }
    }

    public class RouteCycleFactory
    {
        public IRouteCycleModels RouteCycle { get; private set; }

        private readonly IUserSuggestable _user;
        private int _moviesCount;

        /// <summary>
        /// Kept in descending order; Build only filters this list, so the first remaining degree is
        /// the one that takes the 3-movie steps.
        /// </summary>
        private List<int> _degrees = new List<int> {5, 4, 3};

        private RouteCycleFactory()
        {
            RouteCycle = new RouteCycleModels();
        }

        public RouteCycleFactory(IUserSuggestable user, int moviesCount) : this()
        {
            _user = user;
            _moviesCount = moviesCount;
        }

        public void Build()
        {
            // Degrees without liked tags are dropped; for example, if only 4 and 3 have tags, the
            // list becomes {4,3} and 4 takes the 3-movie steps.
            _degrees = _degrees.Where(degree => _user.GetTagsLiked().HasElements(degree)).ToList();

            // With no usable degree the plan stays empty and HasRoute returns false.
            if (!_degrees.Any())
                return;

            // Each pass adds a (first degree, 3) entry, so the count drops every pass and the loop
            // ends. With {5,4,3} and 10 the plan is (5,3),(4,1),(3,1),(5,3),(4,1),(5,3),(4,1). The
            // count can overshoot: with 2 it becomes -3.
            while (_moviesCount > 0)
            {
                var step = 0;

                _degrees.ForEach(degree =>
                {
                    // The first degree on an empty plan, and afterwards any degree equal to the
                    // plan's highest degree, gets 3 movies.
                    if (!RouteCycle.HasElements() || RouteCycle.IsMaxDegree(degree))
                    {
                        RouteCycle.Add(degree, 3);
                        _moviesCount -= 3;
                        step++;
                    }
                    else if (RouteCycle.Count() == 2 || RouteCycle.IsAfterMaxDegree(degree))
                    {
                        RouteCycle.Add(degree, 1);
                        _moviesCount--;
                        step++;
                    }
                });

                // When a pass skipped some degree, the highest degree not yet in the plan gets one
                // movie, so an unplanned degree still gets a step.
                if (step < _degrees.Count)
                {
                    var notProcessedDegrees = _degrees.Where(degree =>
                                                        !RouteCycle.HasDegree(degree));
                    if(notProcessedDegrees.Any())
                        RouteCycle.Add(notProcessedDegrees.Max(), 1);
                }
            }
        }


        public bool HasRoute()
        {
            return RouteCycle.HasElements();
        }
    }
}
