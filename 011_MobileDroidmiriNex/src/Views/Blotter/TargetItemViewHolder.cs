/*
 * Holds a trading-central target card. Through the view-stub base, it binds the time, title, story
 * texts, term, image, trade panel and two click commands to the item's view model. It also tells
 * the content view model whether the card is on screen: true on attach, false on detach, and the
 * current attach state whenever bindings are rebuilt.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Target;

namespace Mobile.Droid.miriNex.Views.Blotter
{
	public class TargetItemViewHolder : RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>
	{
		public TargetItemViewHolder(View view, IMvxAndroidBindingContext context) 
			: base(view, context)
		{
			
		}
		
		protected override int ViewStubResourceId
		{
			get { return 2131231356; }
		}
		
		protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ITargetBlotterItemViewModel>, ITargetBlotterItemViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			// The trade panel and the "symbol not applicable" text use opposite tests on the same
			// trade view model, so exactly one shows: the panel when it is non-null, the text when
			// it is null. The progress bar stays visible while the image bytes are null or empty.
			bindingSet
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value)
				.BindText(TitleTextView, vm => vm.Title)
				.BindText(StoryTitleTextView, vm => vm.ContentViewModel.StoryTitle)
				.BindText(StorySummaryTextView, vm => vm.ContentViewModel.StorySummary)
				
				.BindDataContext(TargetTradeView, vm => vm.ContentViewModel.TradeViewModel)
				.BindVisibility(TargetTradeView, vm => vm.ContentViewModel.TradeViewModel, vm => vm != null)
				.BindVisibility(SymbolIsNotApplicableTextView, vm => vm.ContentViewModel.TradeViewModel, vm => vm == null)
				
				.BindImageFromByteArray(ImageView, vm => vm.ContentViewModel.ImageViewModel.Image)
                .BindVisibility(ImageProgressBar, vm => vm.ContentViewModel.ImageViewModel.Image, image => image.IsNullOrEmpty())
				
				.BindText(TermTextView, vm => vm.ContentViewModel.Term)
				.BindClickAndEnability(ItemView,  vm => vm.ContentViewModel.ShowDetailsCommand)
				.BindClickAndEnability(SettingsButton,  vm => vm.ContentViewModel.ShowSettingsCommand);

			// Bindings can be rebuilt while attached, after a culture change or re-attach, or
			// during the first queued Bind. This keeps the visibility flag in step with the actual
			// attach state.
			if (ViewModel != null) ViewModel.ContentViewModel.IsInVisibleArea = IsAttachedToWindow;
		}
		
		public override void OnAttachedToWindow()
		{
			// Base attach runs first, so the scheduled steps and any immediate rebind happen
			// before the flag is set to true.
			base.OnAttachedToWindow();
			if (ViewModel != null) ViewModel.ContentViewModel.IsInVisibleArea = true;
		}
		
		public override void OnDetachedFromWindow()
		{
			// The flag is cleared before the base cancels the token and unsubscribes.
			if (ViewModel != null) ViewModel.ContentViewModel.IsInVisibleArea = false;
			base.OnDetachedFromWindow();
		}

		/// <summary>
		/// The preview path makes no changes to this card.
		/// </summary>
		protected override void OnUpdatePreview(ITargetBlotterItemViewModel viewModel) { }
		
		/// <summary>
		/// Both texts come from the localized strings table. The base calls this on first attach,
		/// on re-attach and on a culture change while attached.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();
			TradingCentralTitleTextView.Text = MobileStrings.TradingCentral;
			SymbolIsNotApplicableTextView.Text = MobileStrings.SymbolIsNotApplicableForTheCurrentTradingAccount;
		}
		
		/// <summary>
		/// Every view property looks its view up again by id on each access.
		/// </summary>
		private TextView TitleTextView
		{
			get { return this.FindViewById<TextView>(2131231354); }
		}
		
		private TextView TimeTextView
		{
			get { return this.FindViewById<TextView>(2131231353); }
		}
		
		private TextView TradingCentralTitleTextView
		{
			get { return this.FindViewById<TextView>(2131231355); }
		}
		
		private TextView TermTextView
		{
			get { return this.FindViewById<TextView>(2131231352); }
		}
		
		private TextView StoryTitleTextView
		{
			get { return this.FindViewById<TextView>(2131231349); }
		}

		private TextView StorySummaryTextView
		{
			get { return this.FindViewById<TextView>(2131231348); }
		}
		
		private TextView SymbolIsNotApplicableTextView
		{
			get { return this.FindViewById<TextView>(2131231350); }
		}

		private AppCompatImageButton SettingsButton
		{
			get { return this.FindViewById<AppCompatImageButton>(2131231346); }
		}
		
		private TargetTradeView TargetTradeView
		{
			get { return this.FindViewById<TargetTradeView>(2131231351); }
		}
		
		private ImageView ImageView
		{
			get { return this.FindViewById<ImageView>(2131231345); }
		}

		private ProgressBar ImageProgressBar
		{
			get { return this.FindViewById<ProgressBar>(2131231344); }
		}
	}
}
