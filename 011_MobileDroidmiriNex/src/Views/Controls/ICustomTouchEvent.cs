/*
 * Raises CustomTouch with standard Android touch event args.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface ICustomTouchEvent
	{
		event EventHandler<View.TouchEventArgs> CustomTouch;
	}
}
