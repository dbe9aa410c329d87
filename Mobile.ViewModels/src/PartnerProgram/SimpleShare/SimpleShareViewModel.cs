/*
 * Keeps a referral link built from the build's partner info and the stored IB parameters, and
 * rebuilds it whenever the partner id changes. Copy and share use the link that is current when
 * they run, and both are enabled only while a link exists.
 */
using System.ComponentModel;
using Common.Domain.Application.Configuration;
using Common.Domain.Partner;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.PartnerProgram.SimpleShare
{
    /// <summary>A referral link with its copy and share actions, and the terms it comes with (null when none).</summary>
    public interface ISimpleShareViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        string Link { get; }

        IMobileCommand CopyCommand { get; }

        IMobileCommand ShareCommand { get; }

        IHyperlinkViewModel TermsHyperlinkViewModel { get; }
    }

    /// <summary>The partner's referral link, kept up to date with the partner id; visible while there is one.</summary>
    [Export(typeof(ISimpleShareViewModel))]
    [InstancePerDependency]
    public class SimpleShareViewModel : NotifyPropertyChangedBase, ISimpleShareViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICTraderIBParametersStorage _ibParametersStorage;
        private readonly MobileCommand _copyCommand;
        private readonly MobileCommand _shareCommand;

        public SimpleShareViewModel(IBuildConfiguration buildConfiguration, ICTraderIBParametersStorage ibParametersStorage,
            ICopyTextToClipboardService clipboardService, IShareTextService shareTextService)
        {
            _buildConfiguration = buildConfiguration;
            _ibParametersStorage = ibParametersStorage;
            // Link is read when the command runs, not captured here, so both commands always act
            // on the latest link.
            _copyCommand = new MobileCommand(() => clipboardService.CopyToClipboard(Link), () => IsVisible);
            _shareCommand = new MobileCommand(() => shareTextService.Share(Link), () => IsVisible);
            _ibParametersStorage.PartnerIdChanged += Update;
            Update();
        }

        public string AnalyticScreenId => nameof(SimpleShareViewModel);

        public string Link { get; private set; }

        /// <summary>
        /// A null link means there is none; the share part then hides and both commands turn off.
        /// </summary>
        public bool IsVisible => Link != null;

        public IMobileCommand CopyCommand => _copyCommand;

        public IMobileCommand ShareCommand => _shareCommand;

        /// <summary>
        /// Always null, so this share view has no terms to show.
        /// </summary>
        public IHyperlinkViewModel TermsHyperlinkViewModel => null;

        private void Update()
        {
            // Also runs in the constructor, so Link and the commands are set before any binding
            // reads them. Every update raises the link, its visibility and the state of both
            // commands, even when the link came out the same.
            Link = ReferralLink.Create(_buildConfiguration.PartnerInfo, _ibParametersStorage);
            RaisePropertyChanged(nameof(Link));
            RaisePropertyChanged(nameof(IsVisible));
            _copyCommand.RaiseCanExecuteChanged();
            _shareCommand.RaiseCanExecuteChanged();
        }
    }
}
