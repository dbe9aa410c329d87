/*
 * Binds one broker news list item that has an image. It shows the title, time and summary text,
 * wires a tap on the whole row to ShowDetailsCommand, and decodes the picture bytes into the
 * ImageView. While those bytes are null or empty, the progress bar's visibility reflects that.
 * Each child view is looked up by id every time its property is read, with no caching.
 */
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
	public class BrokerMessageNewsWithImageViewHolder : BaseRecyclerViewHolder<IBrokerNewsItemViewModel>
	{
		public BrokerMessageNewsWithImageViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsItemViewModel>, IBrokerNewsItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// ImageView and ImageProgressBar both key their visibility on the same Image property
			// (the bar through IsNullOrEmpty), so both update when the bytes change.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindText(SummaryTextView, vm => vm.Summary)
				.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
				.BindVisibility(ImageView, vm => vm.ImageViewModel.Image)
				.BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
				.BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image);
		}

		/// <summary>
		/// Each of these properties calls FindViewById again on every read.
		/// </summary>
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.TimeTextView);
		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);
		private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.SummaryTextView);
		private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.ImageProgressBar);
	}
}
