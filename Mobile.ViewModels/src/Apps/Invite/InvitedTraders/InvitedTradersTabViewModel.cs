/*
 * Registers the invited-traders tab as a new instance for each dependency. It hands a fixed title,
 * the affiliate signup-and-balance page type and the URL repository to the shared invite web-view
 * base, which supplies the interface's CurrentUrl and scroll flag.
 */
using System.ComponentModel;
using Common.Domain.CId.Configurations;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite.InvitedTraders
{
    public interface IInvitedTradersTabViewModel : ITabViewModel, INotifyPropertyChanged
    {
        string CurrentUrl { get; set; }

        bool IsHorizontalScrollDisabled { get; }
    }

    /// <summary>The traders the user invited, and the balance of their rewards.</summary>
    [Export(typeof(IInvitedTradersTabViewModel))]
    [InstancePerDependency]
    public sealed class InvitedTradersTabViewModel : InviteWebViewTabViewModelBase, IInvitedTradersTabViewModel
    {
        /// <summary>
        /// Adds nothing to the base. The title is passed as a literal string, not looked up in the
        /// localized strings.
        /// </summary>
        public InvitedTradersTabViewModel(IInviteUrlRepository urlRepository)
            : base("Invited traders", UrlType.AffiliateSignupAndBalance, urlRepository)
        {
        }
    }
}
