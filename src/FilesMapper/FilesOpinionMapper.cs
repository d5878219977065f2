/*
 * Sorts a sentence into an opinion level by matching it against regular expressions read from
 * three text files, one per level. The files are read once, when the lazily created single
 * instance is first requested, so later edits to them are not seen. GetOpinion tries the excellent
 * list, then the just-good list, then the bad list, and returns the first level with a match, or
 * None.
 */
using Common.SharedObject.Critics;
using Evrifen.Service.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Common.FilesMapper
{
    public class FilesOpinionMapper
    {
        public List<string> ExcellentOpinionExpressions { get; private set; }
        public List<string> JustGoodOpinionExpressions { get; private set; }
        public List<string> BadOpinionExpressions { get; private set; }

        /// <summary>
        /// The setting CINEBOT_CRITICS_DIR names the folder of the three files.
        /// </summary>
        static readonly string Directory = Environment.GetEnvironmentVariable("CINEBOT_CRITICS_DIR") ?? @"D:\CineBotData\Critics\";

        private FilesOpinionMapper()
        {
            ExcellentOpinionExpressions = GetOpinionExpressions(FileMapperFileNames.MovieExcellent);
            JustGoodOpinionExpressions = GetOpinionExpressions(FileMapperFileNames.MovieJustGood);
            BadOpinionExpressions = GetOpinionExpressions(FileMapperFileNames.MovieBad);
        }

        public static FilesOpinionMapper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FilesOpinionMapper();
                }
                return instance;
            }
        }
        private static FilesOpinionMapper instance = null;

        public MovieOpinionEnum GetOpinion(string sentence)
        {
            // Each stored line is lowercased, cut at its first '//' and trimmed, and what is left
            // is used as a pattern against the lowercased sentence; e.g. the line 'superbe //
            // fort' tests the pattern 'superbe'. Because the lists are checked in order, a
            // sentence matching both the excellent and the bad list counts as Excellent.
            if (ExcellentOpinionExpressions.Select(a=>a.ToLower()).Any(b => Regex.IsMatch(sentence.ToLower(),b.Split(new []{"//"},System.StringSplitOptions.None)[0].Trim()))) return MovieOpinionEnum.Excellent;
            if (JustGoodOpinionExpressions.Select(a=>a.ToLower()).Any(b => Regex.IsMatch(sentence.ToLower(),b.Split(new []{"//"},System.StringSplitOptions.None)[0].Trim()))) return MovieOpinionEnum.JustGood;
            if (BadOpinionExpressions.Select(a=>a.ToLower()).Any(b => Regex.IsMatch(sentence.ToLower(),b.Split(new []{"//"},System.StringSplitOptions.None)[0].Trim()))) return MovieOpinionEnum.Bad;
            return MovieOpinionEnum.None;
        }
        private List<string> GetOpinionExpressions(string filename)
        {
            var filePath = Path.Combine(Directory, filename);

            // A missing file gives an empty list, so its level can never be returned.
            if (!File.Exists(filePath)) return new List<string>();

            return File.ReadAllLines(filePath,Encoding.Default).Select(a=>Utility.RemoveBlankSpace(a.Trim()))
                .ToList();

        }

    }
}
