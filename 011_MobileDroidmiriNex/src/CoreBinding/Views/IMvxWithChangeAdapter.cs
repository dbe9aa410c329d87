/*
 * Implemented by anything that exposes an adapter raising data-set change events.
 */
namespace Mobile.Droid.miriNex.CoreBinding.Views
{
	public interface IMvxWithChangeAdapter
	{
		IMvxAdapterWithChangedEvent Adapter { get; }
	}
}
