/*
 * Registers the partner tab as a new instance for each dependency. It passes a fixed title, the
 * partners page type and the URL repository to the invite web-view base, which supplies CurrentUrl
 * and the scroll flag.
 */
using System.ComponentModel;
using Common.Domain.CId.Configurations;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite.Partner
{
    public interface IPartnerTabViewModel : ITabViewModel, INotifyPropertyChanged
    {
        string CurrentUrl { get; set; }

        bool IsHorizontalScrollDisabled { get; }
    }

    /// <summary>The partner program's page.</summary>
    [Export(typeof(IPartnerTabViewModel))]
    [InstancePerDependency]
    public sealed class PartnerTabViewModel : InviteWebViewTabViewModelBase, IPartnerTabViewModel
    {
        /// <summary>
        /// The title is a literal string, not a localized one, and the base receives everything the
        /// tab needs.
        /// </summary>
        public PartnerTabViewModel(IInviteUrlRepository urlRepository)
            : base("Partners", UrlType.Partners, urlRepository)
        {
        }
    }
}
