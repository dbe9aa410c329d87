using System.Collections.Generic;

namespace Mobile.ViewModels.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Splits the text into pieces of at most <paramref name="maxLength"/> characters; a piece
        /// that holds <paramref name="preferredSeparator"/> ends just after its last one.
        /// </summary>
        public static IEnumerable<string> ChunksUpto(this string text, int maxLength, char preferredSeparator)
        {
            var start = 0;
            while (text.Length - start > maxLength)
            {
                var cut = text.LastIndexOf(preferredSeparator, start + maxLength - 1, maxLength);
                var length = cut >= start ? cut - start + 1 : maxLength;
                yield return text.Substring(start, length);
                start += length;
            }

            if (start < text.Length)
            {
                yield return text.Substring(start);
            }
        }
    }
}
