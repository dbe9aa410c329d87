/*
 * Raises the view-shown event through an event source resolved from the container on each call.
 */
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views
{
    public static class ViewShownEventService
    {
        public static void Raise()
        {
            Resolver.Instance.Resolve<IUIThreadViewShownEventSource>().RaiseEvent();
        }
    }
}
