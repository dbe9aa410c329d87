/*
 * View holder that updates a preview from a view model.
 */
namespace Mobile.Droid.miriNex.Views
{
	public interface IViewHolderWithPreview
	{
		void UpdatePreview(object viewModel);
	}
}
