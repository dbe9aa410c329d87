using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Bindings;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// Visibility bindings written source first, the view picked from the owning view.
    /// </summary>
    public static class BindingSetVisibilityExtensions
    {
        /// <summary>True shows the view, false hides it as Gone.</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, Expression<Func<TSource, bool>> source, Func<TOwningTarget, View> target)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindVisibility(target(set.Owner), source);
        }

        /// <summary>The flag goes through the converter to the view's visibility.</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, Expression<Func<TSource, bool>> source,
            ValueConverter<bool, ViewStates> converter, Func<TOwningTarget, View> target)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target(set.Owner)).ForTargetBindingFactory(v => new ViewVisibilityBinding(v)).To(source).WithConversion(converter);
            return set;
        }
    }
}
