using System;
using System.Reflection;

namespace Core.Framework.Extension.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Whether the type carries the attribute (inherited ones included).
        /// </summary>
        public static bool HasAttribute<TAttribute>(this Type type)
            where TAttribute : Attribute => type.GetCustomAttribute<TAttribute>(true) != null;
    }
}
