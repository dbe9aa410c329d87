/*
 * Dependency factory that produces a three-argument IFactory. Calling it resolves TService from
 * the captured context and passes the arguments on as a parameters provider.
 */
using Core.Container.Creation;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories;

public class FactoryServiceFactory<TParameter1, TParameter2, TParameter3, TService> : IDependencyFactory
{
    public object Create(IComponentContext resolutionContext)
    {
        return new Factory(resolutionContext);
    }

    private class Factory : IFactory<TParameter1, TParameter2, TParameter3, TService>
    {
        /// <summary>
        /// This context is captured when the factory is handed out. It is reused for every later
        /// resolve.
        /// </summary>
        private readonly IComponentContext _resolutionContext;

        public Factory(IComponentContext resolutionContext)
        {
            _resolutionContext = resolutionContext;
        }

        public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3)
        {
            // p1, p2 and p3 go into a new parameters provider for each call, in that order. The
            // provider travels with the Resolve request for TService.
            return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(p1, p2, p3));
        }
    }
}
