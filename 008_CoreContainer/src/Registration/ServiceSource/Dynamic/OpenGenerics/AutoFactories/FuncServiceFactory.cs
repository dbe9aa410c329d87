using System;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories
{
    public class FuncServiceFactory<TService> : IDependencyFactory
    {
    }

    public class FuncServiceFactory<TParameter, TService> : IDependencyFactory
    {
        /// <summary>
        /// The delegate captures the resolution context; each invocation resolves TService anew
        /// with its argument passed as a parameter.
        /// </summary>
        public object Create(IComponentContext resolutionContext)
            => new Func<TParameter, TService>(
                parameter => resolutionContext.Resolve<TService>(
                    ParametersProviderFactory.Create(parameter)));
    }
}
