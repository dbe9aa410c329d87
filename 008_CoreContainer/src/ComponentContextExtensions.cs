/*
 * Typed and parameterised shortcuts over IComponentContext. Each overload turns its arguments into
 * either a Type and an IParametersProvider or a plain Type, then calls the context's own Resolve
 * or ResolveAll. Generic overloads cast the untyped result to T, so a registration that yields an
 * incompatible object throws InvalidCastException at the call site. The Create overloads with
 * arguments resolve an IFactory for the argument types and call it.
 */
using System;
using System.Linq;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container
{
    public static class ComponentContextExtensions
    {
        public static object Resolve(this IComponentContext componentContext, Type serviceType, Parameter parameter)
        {
            // Both Parameter overloads wrap their arguments in a parameters provider, so a
            // parameterised resolve always goes through the provider-taking Resolve.
            return componentContext.Resolve(serviceType, ParametersProviderFactory.Create(parameter));
        }

        public static object Resolve(this IComponentContext componentContext, Type serviceType,
            params Parameter[] parameters)
        {
            return componentContext.Resolve(serviceType, ParametersProviderFactory.Create(parameters));
        }

        public static T Resolve<T>(this IComponentContext componentContext)
        {
            return (T) componentContext.Resolve(typeof(T));
        }

        public static T Resolve<T>(this IComponentContext componentContext, IParametersProvider parameterProvider)
        {
            return (T) componentContext.Resolve(typeof(T), parameterProvider);
        }

        public static T Resolve<T>(this IComponentContext componentContext, Parameter parameter)
        {
            return (T) componentContext.Resolve(typeof(T), parameter);
        }

        public static T[] ResolveAll<T>(this IComponentContext componentContext)
        {
            // Each resolved object is cast to T. A service with no sources gives an empty array.
            return componentContext.ResolveAll(typeof(T)).Select(o => (T) o).ToArray();
        }

        /// <summary>
        /// With a single argument, overload resolution picks the Parameter overload above rather
        /// than the params form.
        /// </summary>
        public static T Resolve<T>(this IComponentContext componentContext, params Parameter[] parameters)
        {
            return (T) componentContext.Resolve(typeof(T), parameters);
        }

        public static T Create<T>(this IComponentContext componentContext)
        {
            // Without arguments, Create is the same as Resolve<T>.
            return componentContext.Resolve<T>();
        }

        public static T Create<TParameter, T>(this IComponentContext componentContext, TParameter parameter)
        {
            // The factory is itself resolved as a service, so an IFactory<TParameter, T> must be
            // resolvable in this context.
            return componentContext.Resolve<IFactory<TParameter, T>>().Create(parameter);
        }

        public static T Create<TParameter1, TParameter2, T>(this IComponentContext componentContext,
            TParameter1 parameter1, TParameter2 parameter2)
        {
            return componentContext.Resolve<IFactory<TParameter1, TParameter2, T>>().Create(parameter1, parameter2);
        }
    }
}
