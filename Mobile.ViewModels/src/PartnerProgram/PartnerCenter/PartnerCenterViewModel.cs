using Core.Container.Attributes;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Apps.TradeApp;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    /// <summary>The partner center: the referral link, the referred traders, the earnings and the rewarded deals.</summary>
    [Export(typeof(PartnerCenterViewModel))]
    [InstancePerDependency]
    public sealed class PartnerCenterViewModel : TabbedPageViewModelBase
    {
        public PartnerCenterViewModel(ReferTabViewModel refer, ReferralCollectionViewModel referrals,
            PartnerTransactionCollectionViewModel transactions, PartnerHistoryTabViewModel history, Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
            : base(nameof(PartnerCenterViewModel), fluidOnBoardingRibbonViewModel, refer, referrals, transactions, history)
        {
        }
    }
}
