/*
 * Adds one-way binding overloads that take the target property as an expression instead of a
 * setter delegate. Setter turns that expression into a reflection-based setter, and each overload
 * then hands it either to the set's own action-based BindOneWay or to an
 * AndroidOneWayActionSetToNullAfterBindingBinding built through a target binding factory. The
 * converter overloads wrap the setter so each source value is converted before it is set. Every
 * method returns the same set it was given, so calls can be chained.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Android.Runtime;
using Android.Views;
using Core.Binding.Converters;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;

namespace Mobile.Droid.miriNex.Extensions
{
    /// <summary>
    /// The one-way bindings written with the target property (v => v.Price) instead of a setter action,
    /// optionally with a converter from the source value to the property's type.
    /// </summary>
    public static class BindingSetTargetPropertyExtensions
    {
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TValue>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TValue>> targetProperty, Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            // The expression is parsed once, when the binding is described, so an expression that
            // does not name a writable property throws ArgumentException here rather than when the
            // first value arrives.
            return set.BindOneWay(target, Setter(targetProperty), source);
        }

        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TSourceValue, TValue>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TValue>> targetProperty, Expression<Func<TSource, TSourceValue>> source, Func<TSourceValue, TValue> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            var setter = Setter(targetProperty);
            // The explicit type arguments pick the action-based BindOneWay whose value type is
            // TSourceValue, so the source is read unconverted and converter runs inside the action
            // on every update; for example, converter d => d.ToString("F2") with a source value of
            // 1.5m sets the property to "1.50".
            return set.BindOneWay<TOwningTarget, TSource, TChildTarget, TSourceValue>(target, (v, value) => setter(v, converter(value)), source);
        }

        /// <summary>As BindOneWay; on dispose the property is set back to its default (null) so the view lets go of the value.</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TValue>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TValue>> targetProperty, Expression<Func<TSource, TValue>> source)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            var setter = Setter(targetProperty);
            // Bind and ForTargetBindingFactory are used instead of BindOneWay so that the target
            // binding is the AndroidOneWayActionSetToNullAfterBindingBinding; To(source).OneWay()
            // records it in the set, and the set is returned unchanged.
            set.Bind(target).ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TValue>(v, setter)).To(source).OneWay();
            return set;
        }

        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWayNullifyOnDispose<TOwningTarget, TSource, TChildTarget, TSourceValue, TValue>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TChildTarget, TValue>> targetProperty, Expression<Func<TSource, TSourceValue>> source, Func<TSourceValue, TValue> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : class, IJavaObject
        {
            var setter = Setter(targetProperty);
            // The factory receives this composed action, so the binding's value type is
            // TSourceValue and the conversion happens inside the action on each update.
            Action<TChildTarget, TSourceValue> action = (v, value) => setter(v, converter(value));
            set.Bind(target).ForTargetBindingFactory(v => new AndroidOneWayActionSetToNullAfterBindingBinding<TChildTarget, TSourceValue>(v, action)).To(source).OneWay();
            return set;
        }

        /// <summary>The view's visibility from a source value through the converter (the BindVisibility of that converter).</summary>
        public static BindingDescriptionSet<TOwningTarget, TSource> BindOneWay<TOwningTarget, TSource, TChildTarget, TSourceValue>(
            this BindingDescriptionSet<TOwningTarget, TSource> set, TChildTarget target,
            Expression<Func<TSource, TSourceValue>> source, ValueConverter<TSourceValue, ViewStates> converter)
            where TOwningTarget : class, IMvxBindingContextOwner
            where TChildTarget : View
        {
            // This overload is told apart only by the View constraint and the ValueConverter to
            // ViewStates; it binds the view's visibility, not a property named in an expression.
            return set.BindVisibility(target, source, converter);
        }

        /// <summary>
        /// Resolves the PropertyInfo once and returns a closure that calls PropertyInfo.SetValue on
        /// each update, so every value is assigned by reflection.
        /// </summary>
        private static Action<TChildTarget, TValue> Setter<TChildTarget, TValue>(Expression<Func<TChildTarget, TValue>> targetProperty)
        {
            // When the property's type differs from TValue, the compiler wraps the member access
            // in a Convert node, and unwrapping it still finds the property; for example, v =>
            // (object)v.Count has the body Convert(v.Count), whose operand is v.Count.
            var body = targetProperty.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : targetProperty.Body;
            // Fields, method calls, constants and properties without a setter all fail this test.
            if (body is not MemberExpression { Member: PropertyInfo property } || !property.CanWrite)
            {
                throw new ArgumentException($"{targetProperty} does not name a settable property", nameof(targetProperty));
            }

            return (target, value) => property.SetValue(target, value);
        }
    }
}
