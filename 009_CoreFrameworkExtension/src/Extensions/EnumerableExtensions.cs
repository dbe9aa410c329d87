using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> items) => !items.Any();

        /// <summary>
        /// Runs the action on each item in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }

        /// <summary>
        /// The index of the first item that matches, or -1 when none does.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var item in items)
            {
                if (predicate(item)) return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// The index of the first item equal to the given one, or -1 when none is.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, T item)
        {
            var comparer = EqualityComparer<T>.Default;
            return items.IndexOf(element => comparer.Equals(element, item));
        }

        public static int IndexOf(this global::System.Collections.IEnumerable items, object item)
        {
            var index = 0;
            foreach (var element in items)
            {
                if (Equals(element, item)) return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// True when the sequence ends with the given item.
        /// </summary>
        public static bool IsLast<T>(this IEnumerable<T> items, T item)
        {
            var any = false;
            var last = default(T);
            foreach (var element in items)
            {
                any = true;
                last = element;
            }

            return any && EqualityComparer<T>.Default.Equals(last, item);
        }

        public static string JoinToString<T>(this IEnumerable<T> items, string separator) => string.Join(separator, items);

        /// <summary>
        /// Disposes every item; the sequence is copied first, so disposal may change the source.
        /// </summary>
        public static void DisposeAll<T>(this IEnumerable<T> items) where T : IDisposable
        {
            foreach (var item in items.ToArray()) item?.Dispose();
        }

        /// <summary>
        /// Disposes the items that are IDisposable and skips the rest.
        /// </summary>
        public static void DisposeAllDisposable<T>(this IEnumerable<T> items)
        {
            foreach (var item in items.ToArray()) (item as IDisposable)?.Dispose();
        }
    }

    public static class CancellationTokenSourceExtensions
    {
        public static void CancelAndDispose(this CancellationTokenSource source)
        {
            source.Cancel();
            source.Dispose();
        }
    }

    public static class TaskExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TaskExtensions));

        /// <summary>
        /// Lets a task run without awaiting it; a failure is logged instead of going unobserved.
        /// </summary>
        public static void IgnoreResult(this Task task)
        {
            task.ContinueWith(t => _logger.Error(t.Exception, "Ignored task failed"), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
