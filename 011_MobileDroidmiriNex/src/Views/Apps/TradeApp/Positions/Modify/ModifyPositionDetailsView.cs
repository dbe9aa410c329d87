/*
 * Details tab of the modify-position screen, made of five card views that are each bound to a
 * separate card view model exposed by the tab view model. The fragment adds no logic of its own:
 * each card renders its sub-model, and the cards are found by id in the inflated tab layout.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionDetailsView : TabFragment<ModifyPositionDetailsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_position_details_tab;

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<ModifyPositionDetailsTabViewModel>, ModifyPositionDetailsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(InfoCardView, m => m.InfoCard);

            bindingSet.BindDataContext(ProtectionsCardView, m => m.ProtectionsCard);
            bindingSet.BindDataContext(UnrealizedPnlCardView, m => m.UnrealizedPnLCard);
            // The realized PnL card takes its data from ProfitCard, while the unrealized card
            // above uses UnrealizedPnLCard.
            bindingSet.BindDataContext(RealizedPnlCardView, m => m.ProfitCard);
            bindingSet.BindDataContext(AdditionalInfoCardView, m => m.AdditionalInfoCard);
        }

        /// <summary>
        /// Each card property looks its view up by id on every access, so these ids must be present
        /// in the tab layout for the bindings to find their cards.
        /// </summary>
        private Details.PositionDetailsInfoCardView InfoCardView => FindViewById<Details.PositionDetailsInfoCardView>(Resource.Id.modify_position_info_card);
        private Details.PositionDetailsProtectionsCardView ProtectionsCardView => FindViewById<Details.PositionDetailsProtectionsCardView>(Resource.Id.modify_position_protections_card);
        private Details.PositionDetailsUnrealizedPnlCardView UnrealizedPnlCardView => FindViewById<Details.PositionDetailsUnrealizedPnlCardView>(Resource.Id.modify_position_unrealized_pnl_card);
        private Details.PositionDetailsRealizedPnlCardView RealizedPnlCardView => FindViewById<Details.PositionDetailsRealizedPnlCardView>(Resource.Id.modify_position_realized_pnl_card);
        private Details.PositionDetailsAdditionalInfoCardView AdditionalInfoCardView => FindViewById<Details.PositionDetailsAdditionalInfoCardView>(Resource.Id.modify_position_additional_info_card);
    }
}
