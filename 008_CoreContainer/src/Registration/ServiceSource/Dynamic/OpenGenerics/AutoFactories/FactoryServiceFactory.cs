/*
 * Dependency factory that produces an IFactory<TService>. Each Create call on that factory
 * resolves TService again from the component context captured when the factory was made.
 */
using Core.Container.Creation;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories;

public class FactoryServiceFactory<TService> : IDependencyFactory
{
    public object Create(IComponentContext resolutionContext)
    {
        return new Factory(resolutionContext);
    }

    private class Factory : IFactory<TService>
    {
        private readonly IComponentContext _resolutionContext;

        /// <summary>
        /// The context is held for the factory's whole life, so every later Create resolves through
        /// that same context.
        /// </summary>
        public Factory(IComponentContext resolutionContext)
        {
            _resolutionContext = resolutionContext;
        }

        public TService Create()
        {
            return _resolutionContext.Resolve<TService>();
        }
    }
}
