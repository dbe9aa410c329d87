/*
 * Merges the image news row and the affected-symbols row into one list item. It shows title, time
 * and summary text, binds a row tap to ShowDetailsCommand, and decodes the picture bytes into
 * ImageView, with a progress bar tied to whether those bytes are null or empty. A button is bound
 * to ShowAffectedSymbolsCommand, and Localize fills its caption from MobileStrings. Views are
 * looked up by id each time a property is read.
 */
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages
{
	public class BrokerMessageOpenAffectedSymbolsWithImageViewHolder : BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>
	{
		public BrokerMessageOpenAffectedSymbolsWithImageViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerNewsAffectedSymbolsItemViewModel>, IBrokerNewsAffectedSymbolsItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// ImageView and ImageProgressBar follow the same Image property, the bar through
			// IsNullOrEmpty. The button gets its own click binding, so its taps are handled by
			// ShowAffectedSymbolsCommand rather than the row's details command.
			bindingSet
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindText(SummaryTextView, vm => vm.Summary)
				.BindClickAndEnability(ItemView, vm => vm.ShowDetailsCommand)
				.BindVisibility(ImageView, vm => vm.ImageViewModel.Image)
				.BindVisibility(ImageProgressBar, vm => vm.ImageViewModel.Image, image => image.IsNullOrEmpty())
				.BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image)
				.BindClickAndEnability(ViewAffectedSymbolsButton, vm => vm.ShowAffectedSymbolsCommand);
		}

		/// <summary>
		/// Runs the base localization first, then overrides the button text.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);
			ViewAffectedSymbolsButton.Text = MobileStrings.ViewAffectedSymbols;
		}

		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.TimeTextView);
		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);
		private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.SummaryTextView);
		private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.ImageProgressBar);
		private Button ViewAffectedSymbolsButton => FindViewById<Button>(Resource.Id.ViewAffectedSymbolsButton);
	}
}
