/*
 * Always reports that the app runs in mobile mode.
 */
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidDeviceInfoProvider : IDeviceInfoProvider
    {
        public AppMode AppMode => AppMode.Mobile;
    }
}
