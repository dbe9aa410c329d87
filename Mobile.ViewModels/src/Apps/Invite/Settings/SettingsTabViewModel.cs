/*
 * Registers the partner-account settings tab as a new instance for each dependency. It gives the
 * invite web-view base a fixed title, the settings page type and the URL repository; the base
 * answers the interface's members.
 */
using System.ComponentModel;
using Common.Domain.CId.Configurations;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.Invite.Settings
{
    public interface ISettingsTabViewModel : ITabViewModel, INotifyPropertyChanged
    {
        string CurrentUrl { get; set; }

        bool IsHorizontalScrollDisabled { get; }
    }

    /// <summary>The settings of the user's partner account.</summary>
    [Export(typeof(ISettingsTabViewModel))]
    [InstancePerDependency]
    public sealed class SettingsTabViewModel : InviteWebViewTabViewModelBase, ISettingsTabViewModel
    {
        /// <summary>
        /// Holds no state of its own; only the page type separates this tab from the other invite
        /// tabs.
        /// </summary>
        public SettingsTabViewModel(IInviteUrlRepository urlRepository)
            : base("Settings", UrlType.Settings, urlRepository)
        {
        }
    }
}
