// Stand-in for SmartNet.ConvertExtensions (the maker's shared library): text conversions.
namespace SmartNet
{
    using System;
    using System.Text.RegularExpressions;

    public static partial class ConvertExtensions
    {
        /// <summary>
        /// Turns \uXXXX escapes into the characters they stand for, e.g. "\u6210" into "成".
        /// </summary>
        public static string UnicodeToString(this string text)
        {
            if (text == null)
                return null;
            return Regex.Replace(text, @"\\u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }
    }
}
