/*
 * Creates back-stack synchronization services that all share the one UI-thread back stack injected
 * here. The view activator, views manager adapter and fragment transaction availability come from
 * each caller.
 */
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public class BackStackSynchronizationServiceFactory : IBackStackSynchronizationServiceFactory
    {
        private readonly IUIThreadBackStack _backStack;

        public BackStackSynchronizationServiceFactory(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
        }

        /// <summary>
        /// Every call returns a new service and nothing is cached, so two calls give two services
        /// over the same back stack.
        /// </summary>
        public IBackStackSynchronizationService Create(
            IBackStackViewActivator viewActivator,
            IBackStackViewsManagerAdapter viewsManagerAdapter,
            IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService)
            => new BackStackSynchronizationService(_backStack, viewActivator, viewsManagerAdapter, fragmentTransactionAvailabilityService);
    }
}
