/*
 * Shows one Autochartist pattern at a time in a card bound to
 * ISymbolOverviewAutochartistsCardViewModel: a time-frame strip, the pattern's text fields and
 * direction icon, its chart image, a selection counter and an optional trade view. OnLayoutReady
 * sets how the time-frame strip builds its items. CreateBindings connects each child view to a
 * view-model property or command. Localize fills the fixed caption texts. Child views are not
 * cached: every accessor at the end of the class runs FindViewById again, so the accessors only
 * work once the layout has been inflated.
 */
using System.Drawing;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Core.Container;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("mirinex.SymbolInfoAutochartistsCardView")]
    public class SymbolInfoAutochartistsCardView
        : BindableView<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel>
    {
        public SymbolInfoAutochartistsCardView(Context context)
            : base(context, null)
        {
        }

        public SymbolInfoAutochartistsCardView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.SymbolInfoAutochartistsCardView;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Each entry of TimeFrames becomes a SymbolInfoAutochartistsTimeFrameItem whose
            // DataContext is the entry cast to IAutochartistTimeFrameViewModel, so the view model
            // is expected to supply entries of that type.
            TimeFramesItemsControl.SetViewFactory((viewModel, context) =>
                new SymbolInfoAutochartistsTimeFrameItem(context)
                {
                    DataContext = viewModel.CastTo<IAutochartistTimeFrameViewModel>()
                });
        }
    
        protected override void CreateBindings(BindingDescriptionSet<SymbolInfoAutochartistsCardView, ISymbolOverviewAutochartistsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Binding ItemsSource hands the TimeFrames collection to the strip, which builds its
            // children with the factory registered in OnLayoutReady.
            bindingSet.BindProperty(TimeFramesItemsControl, v => v.ItemsSource, vm => vm.TimeFrames);

            bindingSet.BindText(PatternTextView, vm => vm.AutochartistViewModel.PatternString);
            // ShowDetailsCommand is also bound to MidClickableArea below, so the icon and the
            // middle of the image open the same details, and both follow the command's enabled
            // state.
            bindingSet.BindClickAndEnability(ShowDetailsImageView, vm => vm.ShowDetailsCommand);

            bindingSet.BindText(IdentifiedTimeTextView, vm => vm.AutochartistViewModel.IdentifiedTimeString);
            
            // Direction drives both the icon's visibility and its drawable, so the icon and its
            // picture always come from the same value.
            bindingSet.BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance);
            bindingSet.BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance);
            bindingSet.BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString);
            
            bindingSet.BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString);
            // The image is read through LastFullyLoadedAutochartistViewModel, not
            // AutochartistViewModel like the text fields above, so it is bound to a different
            // source object than the pattern texts.
            bindingSet.BindImageFromByteArray(ImageView, vm => vm.LastFullyLoadedAutochartistViewModel.ImageViewModel.Image);

            // IsLoadingAutochartistImage drives both the image's Alpha, through
            // BoolToTwoThirdsTransparentConverter, and the progress bar on the next binding, so
            // the image fades while the spinner shows.
            bindingSet.BindProperty(ImageView, v => v.Alpha, vm => vm.IsLoadingAutochartistImage, BoolToTwoThirdsTransparentConverter.Instance);

            bindingSet.BindVisibility(ImageProgressBar, vm => vm.IsLoadingAutochartistImage);

            bindingSet.BindText(SelectedAutochartistAndCountTextView, vm => vm.SelectedAutochartistAndCountString);
            // The left and right areas step through the patterns with PreviousAutochartistCommand
            // and NextAutochartistCommand, and are disabled whenever their command cannot run; the
            // counter text above reflects the current position.
            bindingSet.BindClickAndEnability(LeftClickableArea, vm => vm.PreviousAutochartistCommand);
         
            bindingSet.BindClickAndEnability(MidClickableArea, vm => vm.ShowDetailsCommand);
            
            bindingSet.BindClickAndEnability(RightClickableArea, vm => vm.NextAutochartistCommand);
            
            // TradeViewModel is both the trade view's DataContext and the source of its
            // visibility, so the trade section depends entirely on whether the card has a trade
            // view model.
            bindingSet.BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel);
            bindingSet.BindVisibility(AutochartistTradeView, vm => vm.TradeViewModel, NullToGoneNotNullToVisibleConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();

            CardTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.TechnicalAnalysisByAutochartist;
            // The row captions get a trailing colon appended here; the card title does not.
            IdentifiedTimeTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.IdentifiedTime + ":";

            DirectionTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Direction + ":";
            LengthTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Length + ":";
        }
        /// <summary>
        /// Each accessor calls FindViewById on every read, so repeated access in a method searches
        /// the view tree again.
        /// </summary>
        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.CardTitleTextView);
        private HorizontalItemsControl TimeFramesItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.TimeFramesItemsControl);
        private TextView PatternTextView => FindViewById<TextView>(Resource.Id.PatternTextView);
        private ImageView ShowDetailsImageView => FindViewById<ImageView>(Resource.Id.ShowDetailsImageView);
        private TextView IdentifiedTimeTitleTextView => FindViewById<TextView>(Resource.Id.IdentifiedTimeTitleTextView);
        private TextView IdentifiedTimeTextView => FindViewById<TextView>(Resource.Id.IdentifiedTimeTextView);
        private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.DirectionTitleTextView);
        private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.DirectionImageView);
        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.DirectionTextView);
        private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.LengthTitleTextView);
        private TextView LengthTextView => FindViewById<TextView>(Resource.Id.LengthTextView);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);
        private ProgressBar ImageProgressBar => FindViewById<ProgressBar>(Resource.Id.ImageProgressBar);
        private View LeftClickableArea => FindViewById<View>(Resource.Id.LeftClickableArea);
        private View MidClickableArea => FindViewById<View>(Resource.Id.MidClickableArea);
        private View RightClickableArea => FindViewById<View>(Resource.Id.RightClickableArea);
        private TextView SelectedAutochartistAndCountTextView => FindViewById<TextView>(Resource.Id.SelectedAutochartistAndCountTextView);
        private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.AutochartistTradeView);
    }
}
