/*
 * Provides one shared table that maps French genre keys, such as "action" or "epouvante-horreur",
 * to the French phrase used when asking about that genre. The table is built once, in the private
 * constructor, on the first access to Instance.
 */
using System.Collections.Generic;
using Evrifen.Service.Utilities;

namespace Common.SharedObject
{
    public class CategoriesQuestions
    {
        private static CategoriesQuestions _instance;

        public Dictionary<string, string> Entities { get; set; }

        private CategoriesQuestions()
        {
            // Keys are lower-case and some carry accents, so lookups must use exactly this
            // spelling. Some values contain "\n" to put a list of examples on a second line.
            Entities = new Dictionary<string, string>()
            {
                { "action", "les films d'action" },
                { "comédie", "les films de comédie" },
                { "romance", "les films de romance" },
                { "science fiction", "les films de science fiction" },
                { "fantastique", "les films fantastiques \n (ex. Harry Potter, seigneur des anneaux)" },
                { "drame", "les films de type drame" },
                { "animation", "les films d'animation" },
                { "aventure", "les films d'aventure \n (ex. Pirates des Caraïbes)" },
                { "biopic", "les films de type biopic \n (ex. Steve Jobs, Le Discours d'un roi)" },
                { "espionnage", "les films d'espionnage \n (ex: James Bond, Mission impossible)" },
                { "famille", "les films de type famille \n (ex: Zootopie)" },
                { "péplum", "les films de type péplum \n (ex: Gladiator,Exodus: Gods and Kings,Troie)" },
                {"epouvante-horreur","les films de type epouvante-horreur \n (ex: Exorcisme, Conjuring)"},
                {"guerre","les films de guerre \n (ex: Inglourious Basterds)"},
                {"musical","les films sur la musique"},
            };
        }

        /// <summary>
        /// Built on first access and reused after that. Entities has a public setter, so callers
        /// can replace the table.
        /// </summary>
        public static CategoriesQuestions Instance => _instance ?? (_instance = new CategoriesQuestions());
    }
}
