/*
 * Decorator over a resolution context that adds a parameters provider. Registry searches,
 * fallbacks and instance storage all delegate unchanged to the wrapped context. Component contexts
 * handed out, either by default or for a scope, are wrapped so that dependencies built through
 * them can see the same parameters.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Registration;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ResolutionContext.Parameters;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;

namespace Core.Container
{
    public class ResolutionContextWithParameters : IResolutionContext
    {
        private readonly IParametersProvider _parametersProvider;
        private readonly IResolutionContext _resolutionContext;

        public ResolutionContextWithParameters(IResolutionContext resolutionContext,
            IParametersProvider parametersProvider)
        {
            _resolutionContext = resolutionContext;
            _parametersProvider = parametersProvider;
            // Built once and reused for every request of the default context.
            DefaultComponentContext =
                new ComponentContextWithParameters(resolutionContext.DefaultComponentContext, parametersProvider);
        }

        public bool TryFindFallbackContext(Type serviceType, out IComponentContext fallbackContext)
        {
            return _resolutionContext.TryFindFallbackContext(serviceType, out fallbackContext);
        }

        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
            out IServiceSource serviceSource)
        {
            return _resolutionContext.TryFindServiceSource(searchContext, serviceType, out serviceSource);
        }

        public IComponentContext GetComponentContextForScope(InstanceKind instanceKind)
        {
            // Each call allocates a new wrapper around the scope that the inner context picked for
            // this instance kind.
            return new ComponentContextWithParameters(_resolutionContext.GetComponentContextForScope(instanceKind),
                _parametersProvider);
        }

        public IComponentContext DefaultComponentContext { get; }
        public IContextDependentInstanceStorage InstanceStorage => _resolutionContext.InstanceStorage;
    }
}
