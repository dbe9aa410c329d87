using System.Collections;
using System.Collections.Generic;

namespace Core.Binding.Extensions
{
    /// <summary>
    /// Count, position and index lookups on a non-generic items source, as adapters need them; lists
    /// are asked directly, other sequences are walked.
    /// </summary>
    public static class MvxEnumerableExtensions
    {
        public static int GetCount(this IEnumerable items)
        {
            if (items == null)
            {
                return 0;
            }

            if (items is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            var enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }

        /// <summary>
        /// -1 when the item is not in the sequence.
        /// </summary>
        public static int GetPosition(this IEnumerable items, object item)
        {
            if (items == null)
            {
                return -1;
            }

            if (items is IList list)
            {
                return list.IndexOf(item);
            }

            var index = 0;
            foreach (var element in items)
            {
                if (Equals(element, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a position outside the sequence.
        /// </summary>
        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items is IList list)
            {
                return list[position];
            }

            var index = 0;
            foreach (var element in items)
            {
                if (index == position)
                {
                    return element;
                }

                index++;
            }

            throw new System.ArgumentOutOfRangeException(nameof(position), position, "Position is outside the items");
        }
    }
}
