/*
 * Negative view type ids for header, footer and item; Simple has the same value as Item.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public enum DecoratedRecyclerViewType
	{
		Header = -1,
		Footer = -2,
		Item = -4,
		Simple = Item
	}
}
