/*
 * Binds a technical-analysis card to its view model. The card has a horizontal row of time-frame
 * chips, text fields for the current pattern, a chart image and a trade panel. In OnLayoutReady,
 * the items control gets a factory that wraps each time-frame view model in a chip view.
 * CreateBindings then attaches text, visibility, drawable, image and command bindings, most of
 * them reading the nested AutochartistViewModel. Localize fills the static titles from localized
 * strings.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[Android.Runtime.Register("ctrader.SymbolOverviewAutochartistsCardView")]
	public class SymbolOverviewAutochartistsCardView : BindableView<SymbolOverviewAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel>
	{
		public SymbolOverviewAutochartistsCardView(Context context) : base(context)
		{
		}

		public SymbolOverviewAutochartistsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.symbol_info_autochartists_card;

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();

			// Each item in TimeFrames becomes a new chip whose DataContext is the item itself.
			TimeFramesItemsControl.SetViewFactory((viewModel, context) => new SymbolInfoAutochartistsTimeFrameItem(context)
			{
				DataContext = viewModel.CastTo<IAutochartistTimeFrameViewModel>()
			});
		}

		protected override void CreateBindings(BindingDescriptionSet<SymbolOverviewAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Bindings that read AutochartistViewModel.* follow whichever entry is current and
			// update when it changes.
			bindingSet
				.BindProperty(TimeFramesItemsControl, v => v.ItemsSource, vm => vm.TimeFrames)
				.BindText(PatternTextView, vm => vm.AutochartistViewModel.PatternString)
				.BindClickAndEnability(ShowDetailsImageView, vm => vm.ShowDetailsCommand)
				.BindText(IdentifiedTimeTextView, vm => vm.AutochartistViewModel.IdentifiedTimeString)
				.BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance)
				.BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance)
				.BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString)
				.BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString)
				.BindImageFromByteArray(ImageView, vm => vm.LastFullyLoadedAutochartistViewModel.ImageViewModel.Image)
				.BindProperty(ImageView, v => v.Alpha, vm => vm.IsLoadingAutochartistImage, BoolToTwoThirdsTransparentConverter.Instance)
				.BindVisibility(ImageProgressBar, vm => vm.IsLoadingAutochartistImage)
				.BindText(SelectedAutochartistAndCountTextView, vm => vm.SelectedAutochartistAndCountString)
				.BindClickAndEnability(LeftClickableArea, vm => vm.PreviousAutochartistCommand)
				.BindClickAndEnability(MidClickableArea, vm => vm.ShowDetailsCommand)
				.BindClickAndEnability(RightClickableArea, vm => vm.NextAutochartistCommand)
				.BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
				.BindVisibility(AutochartistTradeView, vm => vm.TradeViewModel, NullToGoneNotNullToVisibleConverter.Instance);
		}

		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.TechnicalAnalysisByAutochartist;
			// Title labels get a trailing colon added here, so the localized strings must not
			// include one.
			IdentifiedTimeTitleTextView.Text = $"{MobileStrings.IdentifiedTime}:";
			DirectionTitleTextView.Text = $"{MobileStrings.Direction}:";
			LengthTitleTextView.Text = $"{MobileStrings.Length}:";
		}

		/// <summary>
		/// These views are looked up again on every access; none of them are cached.
		/// </summary>
		private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.card_title_textView);
		private HorizontalItemsControl TimeFramesItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.timeframes_itemsControl);
		private TextView PatternTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_patternName_textView);
		private ImageView ShowDetailsImageView => FindViewById<ImageView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_showGraph_imageView);
		private TextView IdentifiedTimeTitleTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_identifiedText_textView);
		private TextView IdentifiedTimeTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_identifiedInfo_textView);
		private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_direction_textView);
		private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_directionIcon_imageView);
		private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_directionInfo_textView);
		private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_length_textView);
		private TextView LengthTextView => FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_lengthInfo_textView);
		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_imageView);
		private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.card_symbolDetailsDark_autochartist_etc_imageProgressBar);
		private View LeftClickableArea => FindViewById<View>(Resource.Id.card_symbolDetailsDark_autochartist_etc_leftClickableArea_view);
		private View MidClickableArea => FindViewById<View>(Resource.Id.card_symbolDetailsDark_autochartist_etc_midClickableArea_view);
		private View RightClickableArea => FindViewById<View>(Resource.Id.card_symbolDetailsDark_autochartist_etc_rightClickableArea_view);

		private TextView SelectedAutochartistAndCountTextView =>
			FindViewById<TextView>(Resource.Id.card_symbolDetailsDark_autochartist_etc_selectedAutochartistAndCount_textView);

		private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.autochartistTradeView);
	}
}
