/*
 * Exposes an ArraySegment's window as a lazy sequence by skipping Offset items of the backing
 * array, then taking Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Extensions
{
    public static class ArraySegmentExtensions
    {
        public static IEnumerable<T> SegmentAsEnumerable<T>(this ArraySegment<T> arraySegment)
        {
            return arraySegment.Array.Skip(arraySegment.Offset).Take(arraySegment.Count);
        }
    }
}
