/*
 * Binds one row of the deal offset lists: a hyperlink shows the offset deal's Id formatted with
 * UniversalStrings.DID0 through StringFormatConverter, and the link is bound to the row's
 * OpenCommand for its clicks and its enabled state.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Converters;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Info
{
    public class DealDetailsOffsettedDealViewHolder : BaseRecyclerViewHolder<IDealOffsetViewModel>
    {
        public DealDetailsOffsettedDealViewHolder(View itemView,
            Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<IDealOffsetViewModel>, IDealOffsetViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(
                    (TextView)DealIdLink,
                    vm => vm.Id,
                    StringFormatConverter.Instance,
                    UniversalStrings.DID0)
                .BindClickAndEnability(DealIdLink, vm => vm.OpenCommand);
        }

        HyperlinkView DealIdLink => FindViewById<HyperlinkView>(Resource.Id.link_deal_id);
		public bool DoNotMoveRegion { get; }
	}
}
