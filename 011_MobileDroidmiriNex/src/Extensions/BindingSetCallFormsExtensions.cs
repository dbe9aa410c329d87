using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Bindings;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// The other forms in which views call the bindings of <see cref="BindingSetExtensions"/>.
    /// </summary>
    public static class BindingSetCallFormsExtensions
    {
        /// <summary>A view shown while its source value exists (an image once loaded) and gone while it is null.</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindVisibility<TOwningTarget, TSource, TSourceProperty, TChildTarget>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target, Expression<Func<TSource, TSourceProperty>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TSourceProperty : class
            where TChildTarget : View
        {
            return set.BindVisibility(target, source, value => value != null);
        }

        /// <summary>The one-way action binding for views whose bindings are declared on the plain fluent set.</summary>
        public static MvxFluentBindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(
            this MvxFluentBindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget view, Action<TChildTarget, TValue> setter,
            Expression<Func<TSource, TValue>> sourceProperty)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            set.Bind(view).ForTargetBindingFactory(v => new AndroidOneWayActionBinding<TChildTarget, TValue>(v, setter)).To(sourceProperty).OneWay();
            return set;
        }

        /// <summary>BindDataContext written with the set's owner first.</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindDataContext<TOwningTarget, TSource, TDataContext, TControlDataContext>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TOwningTarget owner, IBindable<TControlDataContext> view,
            Expression<Func<TSource, TDataContext>> dataContextSelector)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TDataContext : TControlDataContext
            where TControlDataContext : class, INotifyPropertyChanged
        {
            return set.BindDataContext(view, dataContextSelector);
        }

        /// <summary>BindClick written with the set's owner first.</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindClick<TOwningTarget, TSource>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TOwningTarget owner, View target, Expression<Func<TSource, IMobileCommand>> sourceCommand)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            return set.BindClick(target, sourceCommand);
        }
    }
}
