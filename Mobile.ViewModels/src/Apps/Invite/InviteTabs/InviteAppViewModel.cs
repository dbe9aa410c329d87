/*
 * Assembles the invite app from four tabs in a fixed order: link, invited traders, partner and
 * settings. These are handed to the tabbed base together with the onboarding ribbon and the app's
 * name.
 */
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Invite.InviteLink;
using Mobile.ViewModels.Apps.Invite.InvitedTraders;
using Mobile.ViewModels.Apps.Invite.Partner;
using Mobile.ViewModels.Apps.Invite.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Apps.TradeApp;

namespace Mobile.ViewModels.Apps.Invite.InviteTabs
{
    /// <summary>The invite app: the invite link, the invited traders, the partner program and its settings.</summary>
    [Export(typeof(InviteAppViewModel))]
    [InstancePerDependency]
    public sealed class InviteAppViewModel : TabbedPageViewModelBase
    {
        public InviteAppViewModel(InviteLinkTabViewModel inviteLink, IInvitedTradersTabViewModel invitedTraders,
            IPartnerTabViewModel partner, ISettingsTabViewModel settings, Mobile.ViewModels.FluidOnBoardingRibbon.IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
            : base(nameof(InviteAppViewModel), fluidOnBoardingRibbonViewModel, inviteLink, invitedTraders, partner, settings)
        {
            // The partner program's page explains it.
            ShowHelpCommand = new MobileCommand(() => SelectedTabViewModel = partner);
        }

        public bool IsHelpButtonVisible => true;

        /// <summary>
        /// Pressing help switches the selected tab to the partner tab instead of opening a new
        /// screen; the button is always visible.
        /// </summary>
        public IMobileCommand ShowHelpCommand { get; }
    }
}
