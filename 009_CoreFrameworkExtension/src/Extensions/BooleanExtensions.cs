/*
 * Turns a bool into a nullable struct: the value when true, null when false.
 */
namespace Core.Framework.Extension.Extensions
{
    public static class BooleanExtensions
    {
        public static T? ThenNullable<T>(this bool condition, T value)
            where T : struct => condition ? value : (T?)null;
    }
}
