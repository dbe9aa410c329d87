/*
 * Supplies a fixed channel identifier string for the Android build.
 */
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidChannelProvider : IChannelProvider
    {
        public string GetChannel() => "cTrader 2 Android";
    }
}
