/*
 * Binds a news row that carries a picture, using the same title, time, summary and tap bindings as
 * the text-only row, and adds an image drawn from the item's byte array and a progress bar whose
 * visibility depends on whether those bytes exist yet.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Blotter.FxStreetNews
{
	public class FxStreetNewsItemWithImageViewHolder : BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>
	{
	    public FxStreetNewsItemWithImageViewHolder(View view, IMvxAndroidBindingContext context)
	        : base(view, context)
	    {
	    }

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>, IFxStreetNewsItemViewModel> bindingSet)
		{
		    base.CreateBindings(view, bindingSet);

			// The last binding turns the image byte array into a flag that is true while the array
			// is null or has no elements, so the progress bar's visibility changes once image data
			// arrives.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindText(SummaryTextView, vm => vm.Summary)
				.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
				.BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image)
				.BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty());
		}

		private TextView TitleTextView => FindViewById<TextView>(2131231233);
		private TextView TimeTextView => FindViewById<TextView>(2131231232);
		private ImageView ImageView => FindViewById<ImageView>(2131231228);
		private TextView SummaryTextView => FindViewById<TextView>(2131231231);
		private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(2131231227);
	}
}
