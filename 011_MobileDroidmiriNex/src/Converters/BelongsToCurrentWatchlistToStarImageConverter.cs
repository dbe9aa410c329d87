/*
 * Maps a bool to one of two integer ids. Bindings use the shared Instance, and other code can call
 * the static Convert directly.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using Core.Binding.Converters;

    public sealed class BelongsToCurrentWatchlistToStarImageConverter : ValueConverter<bool, int>
    {
        public static readonly BelongsToCurrentWatchlistToStarImageConverter Instance = new();

        /// <summary>
        /// The private constructor keeps Instance the only object.
        /// </summary>
        private BelongsToCurrentWatchlistToStarImageConverter()
        {
        }

        protected override int TypedConvert(bool value, object? parameter)
        {
            return Convert(value);
        }

        public static int Convert(bool value)
        {
            return value
                ? 2131165609
                : 2131165608;
        }
    }
}
