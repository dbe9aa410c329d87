/*
 * Maps a view model to a view type, and a view type to a layout id.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IMvxTemplateSelector
	{
		int GetItemViewType(object viewModel);

		int GetItemLayoutId(int fromViewType);
	}
}
