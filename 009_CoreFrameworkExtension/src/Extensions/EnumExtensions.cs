using System;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Whether every bit of flag is set in value (a zero flag is always set).
        /// </summary>
        public static bool HasBitFlag<T>(this T value, T flag)
            where T : struct, Enum => (Convert.ToUInt64(value) & Convert.ToUInt64(flag)) == Convert.ToUInt64(flag);
    }
}
