/*
 * Activity base that replaces the incoming base context with one carrying the app's locale and
 * layout direction before the base class attaches it, so resources resolve in the app language
 * from the start.
 */
using System;
using Android.Content;
using Mobile.Droid.miriNex.Views.TestTools;

namespace Mobile.Droid.miriNex.Views
{
    public class RtlLanguageDirectionSupportActivity : UITestsBackdoorActivity
    {
        protected RtlLanguageDirectionSupportActivity(IntPtr ptr, Android.Runtime.JniHandleOwnership ownership) : base(ptr, ownership) { }
        protected RtlLanguageDirectionSupportActivity() { }

        protected override void AttachBaseContext(Context newBaseContext)
        {
            base.AttachBaseContext(RtlLanguageSupportAndroidContextWrapper.WrapIfNeeded(newBaseContext));
        }
    }
}
