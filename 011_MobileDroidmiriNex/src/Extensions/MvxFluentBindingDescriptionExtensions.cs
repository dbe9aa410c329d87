using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class MvxFluentBindingDescriptionExtensions
    {
        /// <summary>
        /// Binds the view's visibility to a flag: true shows it, false hides it as Gone (also until
        /// a value arrives).
        /// </summary>
        public static MvxFluentBindingDescription<TTarget, TSource> Visibility<TTarget, TSource>(
            this MvxFluentBindingDescription<TTarget, TSource> description, Expression<Func<TSource, bool>> source)
            where TTarget : View
        {
            return description.ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).To(source)
                .WithConversion(TrueToVisibleFalseToGoneConverter.Instance).WithFallback(ViewStates.Gone);
        }
    }
}
