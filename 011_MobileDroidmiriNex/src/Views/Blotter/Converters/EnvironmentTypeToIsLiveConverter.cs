/*
 * Reduces an EnvironmentType to a bool that is true only for Live, through one shared instance.
 */
using Core.Binding.Converters;
using Common.Domain.Account;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToIsLiveConverter : ValueConverter<EnvironmentType, bool>
    {
        public static readonly EnvironmentTypeToIsLiveConverter Instance = new EnvironmentTypeToIsLiveConverter();

        private EnvironmentTypeToIsLiveConverter()
        {
        }

        protected override bool TypedConvert(EnvironmentType value, object? parameter)
        {
            // Unlike the id converters this never throws: Demo and any other value give false.
            return value == EnvironmentType.Live;
        }
    }
}
