/*
 * Holds the current MainActivity, set through SetActivity, takes destroyed activities through
 * OnActivityDestroyed and offers a Changed event.
 */
using System;
using MainActivityView = Mobile.Droid.miriNex.Views.Main.MainActivity;

namespace Mobile.Droid.miriNex.Services.MainActivity
{
	public interface IUIThreadMainActivityProvider
	{
		MainActivityView MainActivity { get; }

		event Action Changed;

		void OnActivityDestroyed(MainActivityView mainActivity);

		void SetActivity(MainActivityView mainActivity);
	}
}
