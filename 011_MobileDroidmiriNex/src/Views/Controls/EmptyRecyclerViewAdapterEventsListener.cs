/*
 * No-op listener for callers that need an IRecyclerViewAdapterEventsListener but ignore bound
 * items.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public class EmptyRecyclerViewAdapterEventsListener : IRecyclerViewAdapterEventsListener
	{
		public void OnItemBound(int position)
		{
		}
	}
}
