using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Wraps one item in a new list.
        /// </summary>
        public static List<T> AsList<T>(this T item) => new List<T> { item };

        public static T[] AsArray<T>(this T item) => new[] { item };

        /// <summary>
        /// Returns the value; a null one throws at once, at the place that expected it.
        /// </summary>
        public static T NotNull<T>(this T value) where T : class => value ?? throw new NullReferenceException(typeof(T).Name + " is null");

        public static T NotNull<T>(this T value, string name) where T : class => value ?? throw new NullReferenceException(name + " is null");

        public static T NotNull<T>(this T? value) where T : struct => value ?? throw new NullReferenceException(typeof(T).Name + "? is null");

        public static bool IsNull(this object value) => value == null;

        /// <summary>
        /// Disposes the object when it is IDisposable; null and other objects are left alone.
        /// </summary>
        public static void DisposeIfDisposable(this object value) => (value as IDisposable)?.Dispose();

        public static bool In<T>(this T value, params T[] values) => values.Contains(value);

        public static bool NotIn<T>(this T value, params T[] values) => !values.Contains(value);
    }
}
