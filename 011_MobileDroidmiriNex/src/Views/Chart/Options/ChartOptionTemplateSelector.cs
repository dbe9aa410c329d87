/*
 * Tells the options list which row to build for each option view model. The view model gives a
 * view type, either 1 or 2. That number then picks the layout id and the holder creator, so all
 * three switches must keep the same numbers.
 */
using System;

using Google.Android.Material.SwitchMaterial;

using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Chart.Options
{
	public class ChartOptionTemplateSelector : IExtendedTemplateSelector, IMvxTemplateSelector
	{
		private const int BooleanOptionViewType = 1;

		private const int ListOptionViewType = 2;

		public int GetItemViewType(object viewModel)
		{
			// Type patterns are checked in order, so a view model that implemented both interfaces
			// would get type 1, the boolean row. Any other type throws.
			return viewModel switch
			{
				Mobile.ViewModels.Chart.Options.IChartBooleanOptionViewModel => 1, 
				Mobile.ViewModels.Chart.Options.IChartListOptionViewModel => 2, 
				_ => throw new ArgumentOutOfRangeException("Unknown view model type: " + (viewModel.GetType().FullName ?? "null")), 
			};
		}

		/// <summary>
		/// Type 1 takes the switch-row layout and type 2 the combo-box layout. Any other number
		/// throws.
		/// </summary>
		public int GetItemLayoutId(int fromViewType)
		{
			return fromViewType switch
			{
				1 => 2131427455, 
				2 => 2131427467, 
				_ => throw new ArgumentOutOfRangeException($"Unknown view type: {fromViewType}."), 
			};
		}

		/// <summary>
		/// The holder built here must match the layout chosen above for the same type, because the
		/// holders look up child ids that exist only in that layout.
		/// </summary>
		public Func<global::Android.Views.View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
		{
			return viewType switch
			{
				1 => (global::Android.Views.View itemView, IMvxAndroidBindingContext context) => new ChartBooleanOptionRecyclerViewHolder(itemView, context), 
				2 => (global::Android.Views.View itemView, IMvxAndroidBindingContext context) => new ChartListOptionRecyclerViewHolder(itemView, context), 
				_ => throw new ArgumentOutOfRangeException($"Unknown view type: {viewType}."), 
			};
		}
	}
}
