/*
 * Shows the full-screen detail page of a target idea; the bindings method wires each view model
 * value into a view found by id in the inflated layout. Plain texts are bound with BindText, while
 * the details and disclaimer use BindTextWithLinks. The image and the embedded trade view are each
 * shown or hidden by whether their sub view model is null, and the trade view also takes its sub
 * view model as data context.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Core.Framework.Extension.Helpers;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral.Details
{
    public class TradingCentralTargetDetailsView : BaseFullScreenFragment<TradingCentralTargetDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_market_idea_details;

        protected override void CreateBindings([NotNull] View view, [NotNull] Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<TradingCentralTargetDetailsViewModel>, TradingCentralTargetDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(SymbolNameAndTargetPriceTextView, vm => vm.SymbolNameAndTargetPrice);
            bindingSet.BindText(UserDateTimeTextView, vm => vm.UserDateTimeString);
            bindingSet.BindText(TargetTitleTextView, vm => vm.TargetTitle);

            // The lambda's parameter here is the ImageViewModel value, not the page view model;
            // the image is visible only when that value is not null.
            bindingSet.BindVisibility(ImageView, vm => vm.ImageViewModel, vm => vm != null);
            bindingSet.BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image);

            bindingSet.BindText(SummaryTextView, vm => vm.Summary);
            bindingSet.BindTextWithLinks(DetailsTextView, vm => vm.Details);

            // Data context and visibility both come from TradeViewModel, so the trade view is
            // hidden whenever it has no view model.
            bindingSet.BindDataContext(TargetTradeView, vm => vm.TradeViewModel)
                      .BindVisibility(TargetTradeView, vm => vm.TradeViewModel, vm => vm != null);

            bindingSet.BindTextWithLinks(DisclaimerTextView, vm => vm.Disclaimer);
        }

        /// <summary>
        /// Each view property searches the layout by id on every access; none of them caches the
        /// result.
        /// </summary>
        private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.view_market_idea_details_symbol_name_and_target_price);

        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.view_market_idea_details_user_datetime);

        private TextView TargetTitleTextView => FindViewById<TextView>(Resource.Id.view_market_idea_details_target_title);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.view_market_idea_details_image);

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.view_market_idea_summary_text);

        private TextView DetailsTextView => FindViewById<TextView>(Resource.Id.view_market_idea_details_text);

        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.view_market_idea_target_trade);

        private TextView DisclaimerTextView => FindViewById<TextView>(Resource.Id.view_market_idea_disclaimer_text);
    }
}
