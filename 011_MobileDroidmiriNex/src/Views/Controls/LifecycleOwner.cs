/*
 * Java-peer object that exposes the lifecycle owner interface through a get-only Lifecycle
 * property.
 */
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class LifecycleOwner : Java.Lang.Object, ILifecycleOwner, Android.Runtime.IJavaObject, System.IDisposable, IJavaPeerable
	{
		public Lifecycle Lifecycle { get; }
	}
}
