/*
 * Tracks the current main activity through a weak reference, so the provider never keeps a
 * finished activity in memory. The activity is exposed through two interfaces that differ only in
 * which thread they assert, main or UI. SetActivity replaces the activity and raises Changed.
 * OnActivityDestroyed clears it only if the destroyed instance is still the current one. That way
 * a new activity registered before the old one is destroyed is kept.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Infrastructure.App;

namespace Mobile.Droid.miriNex.Services.MainActivity
{
    using MainActivity = Mobile.Droid.miriNex.Views.Main.MainActivity;

    public class MainActivityProvider : IUIThreadMainActivityProvider, IMainThreadMainActivityProvider
    {
        private readonly WeakReference<MainActivity> _mainActivityWeakReference = new WeakReference<MainActivity>(null);

        MainActivity IMainThreadMainActivityProvider.MainActivity
        {
            get
            {
                ThreadAssert.IsMain();
                return GetMainActivityOrNull();
            }
        }

        MainActivity IUIThreadMainActivityProvider.MainActivity
        {
            get
            {
                ThreadAssert.IsUI();
                return GetMainActivityOrNull();
            }
        }

        public event Action Changed;

        public void SetActivity(MainActivity mainActivity)
        {
            ThreadAssert.IsUI();
            _mainActivityWeakReference.SetTarget(mainActivity);
            // Raise is also called for null, so subscribers learn when the activity goes away.
            Changed.Raise();
        }

        public void OnActivityDestroyed(MainActivity mainActivity)
        {
            ThreadAssert.IsUI();
            if (GetMainActivityOrNull() == mainActivity)
            {
                SetActivity(null);
            }
        }

        private MainActivity GetMainActivityOrNull()
        {
            // A target that was never set or has been collected yields null.
            _mainActivityWeakReference.TryGetTarget(out var mainActivity);
            return mainActivity;
        }
    }
}
