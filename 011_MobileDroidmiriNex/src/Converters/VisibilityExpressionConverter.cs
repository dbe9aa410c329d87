using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Wraps a caller-supplied predicate; true maps to a visible state through ToViewState.
    /// </summary>
    public sealed class VisibilityExpressionConverter<TSourceProperty> : ValueConverter<TSourceProperty, ViewStates>
    {
        readonly Func<TSourceProperty, bool> _convertExpression;

        public VisibilityExpressionConverter(Func<TSourceProperty, bool> convertExpression)
        {
            _convertExpression = convertExpression;
        }
        
        protected override ViewStates TypedConvert(TSourceProperty value, object parameter)
        {
            // The predicate runs on every conversion and must handle whatever values the source
            // yields, including null. Without one (a caller passes null), a true value is visible.
            return (_convertExpression?.Invoke(value) ?? value is true).ToViewState();
        }
    }
}
