/*
 * Maps a nullable action button type to an integer id. Sell-market, sell-limit and buy-limit all
 * share one id.
 */
namespace Mobile.Droid.miriNex.Converters
{
    using Core.Binding.Converters;
    using Mobile.ViewModels.Controls.ActionButton;

    public sealed class FloatingButtonTypeToImageConverter : ValueConverter<ActionButtonType?, int>
    {
        public static readonly FloatingButtonTypeToImageConverter Instance = new();

        private FloatingButtonTypeToImageConverter()
        {
        }

        protected override int TypedConvert(ActionButtonType? value, object? parameter)
        {
            // Null returns default, which is 0, before the switch is reached.
            if (!value.HasValue)
            {
                return default;
            }

            switch (value.Value)
            {
                case ActionButtonType.Close:
                    return 2131165471;
                case ActionButtonType.SellMarket:
                case ActionButtonType.SellLimit:
                case ActionButtonType.BuyLimit:
                    return 2131165448;
                case ActionButtonType.ContextMenu:
                    return 2131165616;
            }

            // Any type not listed above, or a value cast to the enum from an integer, falls back
            // to the base converter's result.
            return base.TypedConvert(value, parameter);
        }
    }
}
