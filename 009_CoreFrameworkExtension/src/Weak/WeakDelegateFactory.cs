/*
 * Wraps an instance delegate in a compiled lambda of the same delegate type that reaches its
 * target only through a weak reference. The lambda boxes its arguments into an object array and
 * passes them to WeakTarget.Invoke. That method calls the original method by reflection while the
 * target lives, and returns a default value once the target has been collected.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Core.Framework.Extension.Weak
{
    /// <summary>
    /// Makes a delegate of the same type that holds its target weakly: once the target is collected,
    /// calls do nothing and return the default value.
    /// </summary>
    public static class WeakDelegateFactory
    {
        public static TDelegate Create<TDelegate>(TDelegate normalDelegate) where TDelegate : Delegate
        {
            // A static method has no target to keep alive.
            if (normalDelegate.Target == null) return normalDelegate;

            var holder = new WeakTarget(normalDelegate.Target, normalDelegate.Method);
            var invoke = typeof(TDelegate).GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression body = Expression.Call(
                Expression.Constant(holder),
                typeof(WeakTarget).GetMethod(nameof(WeakTarget.Invoke)),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
            // Turns the object result back into the delegate's return type; for a value type this
            // unboxes, so a Func<int> whose target was collected yields 0.
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);

            return Expression.Lambda<TDelegate>(body, parameters).Compile();
        }

        private sealed class WeakTarget
        {
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public WeakTarget(object target, MethodInfo method)
            {
                _target = new WeakReference(target);
                _method = method;
            }

            public object Invoke(object[] arguments)
            {
                var target = _target.Target;
                if (target != null) return _method.Invoke(target, arguments);

                // Activator.CreateInstance gives the zero value of a value return type; void and
                // reference returns give null.
                return _method.ReturnType.IsValueType && _method.ReturnType != typeof(void) ? Activator.CreateInstance(_method.ReturnType) : null;
            }
        }
    }
}
