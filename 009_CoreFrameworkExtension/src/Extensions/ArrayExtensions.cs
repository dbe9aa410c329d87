// ReSharper disable once CheckNamespace

using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class ArrayExtensions
    {
        /// <summary>
        /// The cast picks the two-collection overload; without it a T[] argument would bind back to
        /// this params overload and recurse.
        /// </summary>
        public static T[] ConcatArrays<T>(this ICollection<T> thisArray, params T[] otherArray) => ConcatArrays(thisArray, (ICollection<T>)otherArray);

        public static T[] ConcatArrays<T>(this ICollection<T> thisArray, ICollection<T> otherArray)
        {
            var size = thisArray.Count + otherArray.Count;

            T[] concatinatedArray = new T[size];

            thisArray.CopyTo(concatinatedArray, 0);
            // The second collection starts right after the first, so counts 2 and 3 give five
            // slots with the second collection at indexes 2 to 4.
            otherArray.CopyTo(concatinatedArray, thisArray.Count);

            return concatinatedArray;
        }
    }
}
