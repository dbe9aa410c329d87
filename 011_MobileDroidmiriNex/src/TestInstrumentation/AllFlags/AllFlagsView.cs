/*
 * A full-screen test screen that shows flags in a recycler view, filled by an AllFlagsAdapter and
 * laid out as a horizontally scrolling grid.
 */
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.ViewModels.TestTools.Flags;

namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags
{
	public class AllFlagsView : BaseFullScreenFragment<AllFlagsViewModel>
	{
		protected override int LayoutId => Resource.Layout.activity_all_flags;

		private RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.recyclerView);

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// Because the orientation is horizontal, the span count of 5 sets the number of rows,
			// not columns.
			RecyclerView.SetLayoutManager(new GridLayoutManager(Context, 5, LinearLayoutManager.Horizontal, false));
			RecyclerView.SetAdapter(new AllFlagsAdapter());
		}
	}
}
