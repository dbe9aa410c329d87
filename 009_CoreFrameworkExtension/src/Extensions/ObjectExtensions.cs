using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Wraps one item in a new list.
        /// </summary>
        public static List<T> AsList<T>(this T item) => new List<T> { item };
    }
}
