/*
 * Records movie counts per degree and answers whether a degree is present, the maximum or past it.
 */
using System.Collections.Generic;

namespace Common.Suggestion.Movies
{
    public interface IRouteCycleModels
    {
        void Add(int degree, int moviesCount);
        bool HasElements();
        bool HasDegree(int degree);
        bool IsMaxDegree(int degree);
        bool IsAfterMaxDegree(int degree);
        int Count();
        List<RouteCycleModel> GetElements();
    }

    

    
}
