/*
 * Builds a context whose configuration uses the app's cached UI culture instead of the phone's, so
 * resources and right-to-left layout follow the app language. WrapIfNeeded returns the given
 * context unchanged when it has no configuration, or when the cached culture is unknown, matches
 * the phone, or has no language code. Otherwise it makes a configuration with only the locale and
 * layout direction set and asks the context to create a child context from it.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Java.Util;
using ContextWrapper = Android.Content.ContextWrapper;

namespace Mobile.Droid.miriNex.Views
{
    using Configuration = Android.Content.Res.Configuration;

    public class RtlLanguageSupportAndroidContextWrapper : ContextWrapper
    {
        private RtlLanguageSupportAndroidContextWrapper(Context context) : base(context) { }

        public static Context WrapIfNeeded(Context context)
        {
            if (context?.Resources?.Configuration.IsNull() ?? true)
            {
                return context;
            }

            var cachedUICultureService = RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>();

            if (!cachedUICultureService.HasValue
                || !cachedUICultureService.IsPhoneCultureDiffersFromAppCulture
                || cachedUICultureService.LanguageCode == null
                )
            {
                return context;
            }
            var locale = new Locale(cachedUICultureService.LanguageCode);
            Configuration newConfiguration = new Configuration();
            // Also changes the process-wide default locale, which affects locale-sensitive code
            // outside this context.
            Locale.Default = locale;
            SetLocale(locale, newConfiguration);
            // Layout direction is taken from the locale, so a right-to-left language flips the
            // layout.
            newConfiguration.SetLayoutDirection(locale);

            // The new configuration overrides only the fields set here; everything else comes from
            // the original context.
            return context.CreateConfigurationContext(newConfiguration);
        }

        private static void SetLocale(Locale locale, Configuration config)
        {
            // API 24 and later use LocaleList and also set the default list; older versions fall
            // back to the single Locale field.
            if ((int)Build.VERSION.SdkInt >= 24)
            {
                config.SetLocale(locale);
                var lang = new LocaleList(locale);
                LocaleList.Default = lang;
                config.Locales = lang;
            }
            else
            {
                config.Locale = locale;
            }
        }
    }
}
