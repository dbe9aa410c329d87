/*
 * Picks the localized Live or Demo label from MobileStrings for a live flag.
 */
using Mobile.LocalizedStrings;

namespace Common.Domain.Extensions
{
    public static class IsLiveExtensions
    {
        public static string IsLiveToLocalizedDemoOrLive(this bool isLive)
        {
            return isLive ? MobileStrings.Live : MobileStrings.Demo;
        }
    }
}
