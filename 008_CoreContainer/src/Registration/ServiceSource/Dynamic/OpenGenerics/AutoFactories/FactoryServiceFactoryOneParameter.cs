/*
 * Dependency factory that produces a one-argument IFactory. Calling it resolves TService from the
 * captured context, with the argument supplied as a parameter.
 */
using Core.Container.Creation;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories;

public class FactoryServiceFactory<TParameter, TService> : IDependencyFactory
{
    public object Create(IComponentContext resolutionContext)
    {
        return new Factory(resolutionContext);
    }

    private class Factory : IFactory<TParameter, TService>
    {
        /// <summary>
        /// Kept from creation time, so calls made later still resolve through this same context.
        /// </summary>
        private readonly IComponentContext _resolutionContext;

        public Factory(IComponentContext resolutionContext)
        {
            _resolutionContext = resolutionContext;
        }

        public TService Create(TParameter parameter)
        {
            // The single argument becomes a fresh parameters provider on each call. It is passed
            // to Resolve so TService's creation can draw on it.
            return _resolutionContext.Resolve<TService>(ParametersProviderFactory.Create(parameter));
        }
    }
}
