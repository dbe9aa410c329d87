/*
 * Receives the position of an item bound by a recycler view adapter.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface IRecyclerViewAdapterEventsListener
	{
		void OnItemBound(int position);
	}
}
