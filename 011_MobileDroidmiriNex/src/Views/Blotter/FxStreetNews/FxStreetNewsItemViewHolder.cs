/*
 * Binds one news row in the blotter list to its item view model: title, time and summary texts
 * come from the item, and tapping the whole row runs the details command, with the row's enabled
 * state following that command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.FxStreetNews
{
	public class FxStreetNewsItemViewHolder : BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>
	{
	    public FxStreetNewsItemViewHolder(View view, IMvxAndroidBindingContext context)
	        : base(view, context)
	    {
	    }

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>, IFxStreetNewsItemViewModel> bindingSet)
		{
		    base.CreateBindings(view, bindingSet);

			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindText(SummaryTextView, vm => vm.Summary)
				.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand);
		}

		/// <summary>
		/// Each access of these properties calls FindViewById again with a layout resource id, so
		/// no view reference is kept in a field.
		/// </summary>
		private TextView TitleTextView => FindViewById<TextView>(2131231223);
		private TextView TimeTextView => FindViewById<TextView>(2131231222);
		private TextView SummaryTextView => FindViewById<TextView>(2131231221);
    }
}
