/*
 * Collects the parts of one binding in fields, where each call overwrites whatever an earlier call
 * set for the same part. CreateBinding checks that both a target and a source were given, builds
 * the target binding from the stored factory at once, and passes MvxFullBinding a function that
 * makes one MvxSourcePathObserver per source expression, together with the combiner, converter,
 * fallback and mode. The observers are made only when that function is called, each with the
 * change callback it receives.
 */
using System;
using System.Linq.Expressions;
using Core.Binding.Bindings;
using Core.Binding.Bindings.Source;
using Core.Binding.Bindings.Target;
using Core.Binding.Bindings.Target.Construction;
using Core.Binding.Combiners;
using Core.Binding.Converters;
using Core.Binding.IoC;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Describes one binding of a view: which view property (<c>For</c>) or target binding
    /// (<c>ForTargetBindingFactory</c>), which view model path (<c>To</c>) or combination
    /// (<c>ByCombining</c>), conversion, fallback and mode. Calls may come in any order; the binding is
    /// made when the set is applied.
    /// </summary>
    public class MvxFluentBindingDescription<TTarget, TSource> where TTarget : class
    {
        private readonly TTarget _target;
        /// <summary>
        /// For and ForTargetBindingFactory both set this field, so whichever is called last wins.
        /// </summary>
        private Func<TTarget, IMvxTargetBinding> _targetBindingFactory;
        private LambdaExpression[] _sourceExpressions;
        private ValueCombiner _combiner;
        private IValueConverter _converter;
        private object _converterParameter;
        private bool _hasFallback;
        private object _fallback;
        /// <summary>
        /// Stays Default unless Mode, OneWay or TwoWay is called.
        /// </summary>
        private BindingMode _mode = BindingMode.Default;

        internal MvxFluentBindingDescription(TTarget target)
        {
            _target = target;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            // The factory is resolved when the binding is created, not when For is called; if none
            // is registered, the reflection-based one is used.
            _targetBindingFactory = target =>
            {
                var factory = Mvx.TryResolve<IReflectionBasedTargetBindingFactory>(out var registered) ? registered : new ReflectionBasedTargetBindingFactory();
                return factory.CreateBinding(target, targetPropertyName);
            };
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For<TTargetProperty>(Expression<Func<TTarget, TTargetProperty>> targetProperty)
        {
            // Casts are stripped, so v => (object)v.Count still names Count.
            var body = targetProperty.Body is UnaryExpression unary ? unary.Operand : targetProperty.Body;
            var member = body as MemberExpression ?? throw new ArgumentException("For takes a property of the view, for example v => v.Text", nameof(targetProperty));
            // Only the last member's name is kept and is looked up on the view itself, so v =>
            // v.A.B binds a view property named B.
            return For(member.Member.Name);
        }

        public MvxFluentBindingDescription<TTarget, TSource> ForTargetBindingFactory(Func<TTarget, IMvxTargetBinding> targetBindingFactory)
        {
            _targetBindingFactory = targetBindingFactory;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To<TSourceProperty>(Expression<Func<TSource, TSourceProperty>> sourceProperty)
        {
            // Clearing the combiner keeps an earlier ByCombining from combining this single
            // source.
            _sourceExpressions = new LambdaExpression[] { sourceProperty };
            _combiner = null;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ByCombining<T1, T2, TOut>(ValueCombiner<T1, T2, TOut> combiner,
            Expression<Func<TSource, T1>> source1, Expression<Func<TSource, T2>> source2)
        {
            _sourceExpressions = new LambdaExpression[] { source1, source2 };
            _combiner = combiner;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> ByCombining<T1, T2, T3, TOut>(ValueCombiner<T1, T2, T3, TOut> combiner,
            Expression<Func<TSource, T1>> source1, Expression<Func<TSource, T2>> source2, Expression<Func<TSource, T3>> source3)
        {
            _sourceExpressions = new LambdaExpression[] { source1, source2, source3 };
            _combiner = combiner;
            return this;
        }

        /// <summary>Combines sources read as objects (the combiner takes each value as its own argument type).</summary>
        public MvxFluentBindingDescription<TTarget, TSource> ByCombining(ValueCombiner combiner, params Expression<Func<TSource, object>>[] sources)
        {
            // The params array is kept as given, so the caller's array is the one the observers
            // are made from.
            _sourceExpressions = sources;
            _combiner = combiner;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IValueConverter converter, object converterParameter = null)
        {
            _converter = converter;
            _converterParameter = converterParameter;
            return this;
        }

        /// <summary>
        /// The value the view gets while the source path is broken or the converter cannot take the value.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> WithFallback(object fallback)
        {
            // A separate flag, because null is itself a valid fallback value.
            _hasFallback = true;
            _fallback = fallback;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(BindingMode mode)
        {
            _mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => Mode(BindingMode.OneWay);

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() => Mode(BindingMode.TwoWay);

        internal MvxFullBinding CreateBinding()
        {
            // The target and the source are required; conversion, fallback and mode are optional.
            if (_targetBindingFactory == null || _sourceExpressions == null)
            {
                throw new InvalidOperationException($"Binding of {typeof(TTarget).Name} needs a target (For/ForTargetBindingFactory) and a source (To/ByCombining)");
            }

            // Captured in a local, so the observer function keeps these expressions even if a
            // later call replaces the field.
            var expressions = _sourceExpressions;
            return new MvxFullBinding(_targetBindingFactory(_target),
                changed => Array.ConvertAll(expressions, e => new MvxSourcePathObserver(e, changed)),
                _combiner, _converter, _converterParameter, _hasFallback, _fallback, _mode);
        }
    }
}
