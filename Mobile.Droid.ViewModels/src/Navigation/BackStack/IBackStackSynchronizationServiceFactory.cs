/*
 * Lets a caller supply its own view activator, views manager adapter and transaction availability
 * service; the implementation provides the back stack.
 */
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Navigation.BackStack
{
    public interface IBackStackSynchronizationServiceFactory
    {
        IBackStackSynchronizationService Create(
            IBackStackViewActivator viewActivator,
            IBackStackViewsManagerAdapter viewsManagerAdapter,
            IFragmentTransactionAvailabilityService fragmentTransactionAvailabilityService);
    }
}
