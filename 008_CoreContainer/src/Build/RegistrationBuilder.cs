/*
 * Holds one implementor type and service source at a time: With sets them, and each As call files
 * that same source under another service type after checking that the implementor can be assigned
 * to it. With must come before As, and a later With replaces the pair for subsequent As calls.
 */
using System;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Build
{
    /// <summary>
    /// Internal implementation of IRegistrationBuilder instance.
    /// </summary>
    public class RegistrationBuilder : IRegistrationBuilder
    {
        private readonly IContainerPrototype _containerPrototype;
        private IServiceSource _serviceSource;

        public RegistrationBuilder(IContainerPrototype containerPrototype) => _containerPrototype = containerPrototype;

        public IRegistrationBuilder As<TInterface>() where TInterface : class => As(typeof(TInterface));

        public IRegistrationBuilder AsSelf() => As(ImplementorType);

        public Type ImplementorType { get; private set; }

        public IRegistrationBuilder As(Type serviceType)
        {
            // For example, a class that does not implement the requested interface is rejected
            // here and nothing is added to the prototype.
            if (!serviceType.IsAssignableFrom(ImplementorType))
            {
                throw new InvalidRegistrationException(ImplementorType.FullName + " must implement " + serviceType.FullName);
            }
            
            _containerPrototype.AddServiceSource(serviceType, _serviceSource);
            return this;
        }

        public IRegistrationBuilder With(Type typeOfImplementor, IServiceSource serviceSource)
        {
            ImplementorType = typeOfImplementor;
            _serviceSource = serviceSource;
            return this;
        }
    }
}
