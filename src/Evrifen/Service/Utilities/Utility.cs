using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evrifen.Service.Utilities
{
    /// <summary>
    /// Small text helpers shared by the bot's services.
    /// </summary>
    public static class Utility
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// One of the values, as the separator splits them, picked at random.
        /// </summary>
        public static string GetRndStr(string values, string separator)
        {
            var items = values.Split(new[] {separator}, StringSplitOptions.None);
            return items[Random.Next(items.Length)];
        }

        /// <summary>
        /// Each run of spaces and tabs becomes one space.
        /// </summary>
        public static string RemoveBlankSpace(string text)
        {
            return Regex.Replace(text, @"[ \t]+", " ");
        }

        public static bool IsNullOrEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// The part of the address before '@'.
        /// </summary>
        public static string GetUserNameOfEmail(string email)
        {
            return email.Split('@')[0];
        }

        /// <summary>
        /// Reads a comma-separated list, e.g. "5,4,3".
        /// </summary>
        public static List<T> ConvertToList<T>(string values)
        {
            return values.Split(',').Select(a => (T) Convert.ChangeType(a.Trim(), typeof(T))).ToList();
        }
    }
}
