/*
 * Compares a language the user picked with what Android is using now. One check compares the
 * language's text direction with the main activity's layout direction. The other compares language
 * codes of the application and system locales. When configuration is missing, the direction check
 * reports a difference and the language check reports none.
 */
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading.Asserts;
using Java.Util;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.Infrastructure.Services.Culture;
using System.Globalization;

namespace Mobile.Droid.miriNex.Services.Culture
{
    public class PhoneCultureService : IPhoneCultureService
    {
        public bool CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(string userSelectedLanguage)
        {
            var config = Resolver.Instance.Resolve<IMainThreadMainActivityProvider>().MainActivity?.Resources?.Configuration;
            if (config == null)
            {
                // With no main activity or no configuration, the direction is treated as
                // different.
                return true;
            }

            // CultureInfo gives the direction; for example "ar" yields true and "en" false. A name
            // .NET does not know makes the constructor throw.
            var requestedDirection = new CultureInfo(userSelectedLanguage).TextInfo.IsRightToLeft;
            var actualDirection = config.LayoutDirection == LayoutDirection.Rtl;

            return requestedDirection != actualDirection;
        }

        public bool CheckIfAppHasDifferentLanguageInUIThread(string userSelectedLanguage)
        {
            var appConfiguration = ApplicationContext.Instance.Resources?.Configuration;
            var systemConfiguration = Resources.System?.Configuration;
            if (appConfiguration == null || systemConfiguration == null)
            {
                return false;
            }

            var androidConfiguration = GetLocale(appConfiguration)?.Language;
            var androidSystemConfiguration = GetLocale(systemConfiguration)?.Language;

            // Trace: the user picks "de" and the system is "en"; an app locale of "de" gives false
            // and "en" gives true.
            if (androidSystemConfiguration != userSelectedLanguage)
            {
                return androidConfiguration != userSelectedLanguage;
            }

            return androidConfiguration != androidSystemConfiguration;
        }
        
        private static Locale GetLocale(Android.Content.Res.Configuration configuration)
        {
            // Before API 24 (N) only the single Configuration.Locale exists; from N on, the first
            // entry of the locale list is the primary locale.
            if ((int)Android.OS.Build.VERSION.SdkInt < (int)Android.OS.BuildVersionCodes.N)
            {
                return configuration.Locale;
            }
            else
            {
                return configuration.Locales.Get(0);
            }
        }
    }
}
