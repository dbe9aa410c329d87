using Core.Container.Attributes;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Apps.TradeApp;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    /// <summary>
    /// The partner center: the referred traders, the earnings and the rewarded deals. The referral link's page
    /// (ReferTabViewModel) is a page of its own: its view is a full-screen page, which a tab cannot be.
    /// </summary>
    [Export(typeof(PartnerCenterViewModel))]
    [InstancePerDependency]
    public sealed class PartnerCenterViewModel : TabbedPageViewModelBase
    {
        public PartnerCenterViewModel(ReferralCollectionViewModel referrals,
            PartnerTransactionCollectionViewModel transactions, PartnerHistoryTabViewModel history, Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
            : base(nameof(PartnerCenterViewModel), fluidOnBoardingRibbonViewModel, referrals, transactions, history)
        {
        }
    }
}
