/*
 * Binds an IncrementableNumericControl in two entries on the same set, error first and then value,
 * and returns the set it was given so further bindings can be chained.
 */
using System;
using System.Linq.Expressions;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>Binds the older stepper control (IncrementableNumericControl): its value both ways, its error one way.</summary>
    public static class IncrementableNumericControlBindingExtensions
    {
        public static BindingDescriptionSet<TOwningTarget, TSource> BindWithValidation<TOwningTarget, TSource>(this BindingDescriptionSet<TOwningTarget, TSource> set,
            IncrementableNumericControl target, Expression<Func<TSource, decimal>> valueSource, Expression<Func<TSource, string>> errorSource)
            where TOwningTarget : class, IMvxBindingContextOwner
        {
            set.Bind(target).For(v => v.Error).To(errorSource).Mode(BindingMode.OneWay);
            // No Mode call is made here, so the value binding takes the mode the binding framework
            // uses by default for the Value property.
            set.Bind(target).For(v => v.Value).To(valueSource);
            return set;
        }
    }
}
