/*
 * Shows a view only when the bound TitleViewType equals the type passed as the binding parameter.
 * Views bound to the same value can each pass their own type, so at most one of them shows.
 */
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TitleViewTypeToVisibilityConverter : ValueConverter<TitleViewType, ViewStates>
    {
        public static TitleViewTypeToVisibilityConverter Instance { get; } = new TitleViewTypeToVisibilityConverter();

        protected override ViewStates TypedConvert(TitleViewType value, object parameter)
        {
            // The parameter must be a boxed TitleViewType; each binding has to supply it.
            var target = (TitleViewType)parameter.NotNull();

            return value != target ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
