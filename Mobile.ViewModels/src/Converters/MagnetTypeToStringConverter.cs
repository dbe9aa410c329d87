/*
 * Turns a drawing's magnet setting into the label shown in the magnet drop-down. Weak and Strong
 * get their own words, and every other value shows as "Off".
 */
using Common.Domain.Drawings.Magnet;
using Core.Binding.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>The label of a drawing's magnet setting in the magnet drop-down.</summary>
    public sealed class MagnetTypeToStringConverter : ValueConverter<MagnetType, string>
    {
        public static readonly MagnetTypeToStringConverter Instance = new MagnetTypeToStringConverter();

        private MagnetTypeToStringConverter()
        {
        }

        protected override string TypedConvert(MagnetType value, object parameter) => value switch
        {
            MagnetType.Weak => "Weak",
            MagnetType.Strong => "Strong",
            _ => "Off"
        };
    }
}
