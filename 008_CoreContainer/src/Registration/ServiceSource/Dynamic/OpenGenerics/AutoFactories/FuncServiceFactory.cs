/*
 * Supplies dependency factories that hand back Func delegates taking zero to seven arguments and
 * returning TService. Each delegate captures the resolution context given to Create. On every call
 * it resolves TService from that context and packs any arguments into a parameter provider in
 * their declared order. The classes differ only in arity, and the zero-argument one resolves
 * without a parameter provider.
 */
using System;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories
{
    public class FuncServiceFactory<TService> : IDependencyFactory
    {
        /// <summary>
        /// The lambda captures resolutionContext, so resolution happens when the Func is invoked
        /// rather than when Create runs, and invoking it twice resolves twice.
        /// </summary>
        public object Create(IComponentContext resolutionContext)
            => new Func<TService>(() => resolutionContext.Resolve<TService>());
    }

    public class FuncServiceFactory<TParameter, TService> : IDependencyFactory
    {
        /// <summary>
        /// For example, a Func&lt;string, TService&gt; called with "a" resolves TService with a
        /// provider built from that one string.
        /// </summary>
        public object Create(IComponentContext resolutionContext)
            => new Func<TParameter, TService>(
                parameter => resolutionContext.Resolve<TService>(
                    ParametersProviderFactory.Create(parameter)));
    }

    public class FuncServiceFactory<T1, T2, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
            => new Func<T1, T2, TService>(
                (p1, p2) => resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2)));
    }

    public class FuncServiceFactory<T1, T2, T3, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
            => new Func<T1, T2, T3, TService>(
                (p1, p2, p3) => resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3)));
    }

    public class FuncServiceFactory<T1, T2, T3, T4, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
            => new Func<T1, T2, T3, T4, TService>(
                (p1, p2, p3, p4) => resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4)));
    }

    public class FuncServiceFactory<T1, T2, T3, T4, T5, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
            => new Func<T1, T2, T3, T4, T5, TService>(
                (p1, p2, p3, p4, p5) => resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4, p5)));
    }

    public class FuncServiceFactory<T1, T2, T3, T4, T5, T6, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
            => new Func<T1, T2, T3, T4, T5, T6, TService>(
                (p1, p2, p3, p4, p5, p6) => resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4, p5, p6)));
    }

    /// <summary>
    /// Seven arguments is the largest arity in this file, matching the seven-parameter IFactory
    /// form.
    /// </summary>
    public class FuncServiceFactory<T1, T2, T3, T4, T5, T6, T7, TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
            => new Func<T1, T2, T3, T4, T5, T6, T7, TService>(
                (p1, p2, p3, p4, p5, p6, p7) => resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3, p4, p5, p6, p7)));
    }
}
