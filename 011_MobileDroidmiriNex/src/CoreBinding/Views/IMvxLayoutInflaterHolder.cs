/*
 * Gives access to one Android LayoutInflater.
 */
using Android.Views;

namespace Mobile.Droid.miriNex.CoreBinding.Views
{
	public interface IMvxLayoutInflaterHolder
	{
		LayoutInflater LayoutInflater { get; }
	}
}
