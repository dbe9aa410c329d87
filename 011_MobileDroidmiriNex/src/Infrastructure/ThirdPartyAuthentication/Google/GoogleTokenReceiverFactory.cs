/*
 * Creates GoogleTokenReceiver instances wired to the activity-results service and the UI-thread
 * main activity provider, both of which are supplied once through the constructor.
 */
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public class GoogleTokenReceiverFactory : IGoogleTokenReceiverFactory
    {
        private readonly IActivityResultsService _activityResultsService;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public GoogleTokenReceiverFactory(IActivityResultsService activityResultsService, IUIThreadMainActivityProvider uiThreadMainActivityProvider)
        {
            _activityResultsService = activityResultsService;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
        }

        /// <summary>
        /// Each call returns a new receiver, but all the receivers share the same two injected
        /// dependencies.
        /// </summary>
        public IGoogleTokenReceiver Create() => new GoogleTokenReceiver(_activityResultsService, _uiThreadMainActivityProvider);
    }
}
