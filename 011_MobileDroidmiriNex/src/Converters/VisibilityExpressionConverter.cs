using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Wraps a caller-supplied predicate; true maps to a visible state through ToViewState. Without
    /// one (a call that passes null for it) the bound value itself says whether the view shows.
    /// </summary>
    public sealed class VisibilityExpressionConverter<TSourceProperty> : ValueConverter<TSourceProperty, ViewStates>
    {
        readonly Func<TSourceProperty, bool> _convertExpression;

        public VisibilityExpressionConverter(Func<TSourceProperty, bool> convertExpression)
        {
            _convertExpression = convertExpression ?? (value => value is true);
        }
        
        protected override ViewStates TypedConvert(TSourceProperty value, object parameter)
        {
            // The predicate runs on every conversion and must handle whatever values the source
            // yields, including null. Without one (a caller passes null), a true value is visible.
            return (_convertExpression?.Invoke(value) ?? value is true).ToViewState();
        }
    }
}
