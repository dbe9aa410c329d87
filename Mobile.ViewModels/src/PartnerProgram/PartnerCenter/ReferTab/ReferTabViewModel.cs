/*
 * Builds the refer tab from two parts that share one SimpleShareViewModel. The share link shows
 * while a link exists, and BecomePartnerViewModel shows exactly when it does not, following the
 * link's property changes. The become-partner command is off while a request is in flight and
 * after a success, and it comes back on after a failure or a cancellation.
 */
using System.ComponentModel;
using Common.Domain.Application.Configuration;
using Common.Domain.Partner;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.PartnerProgram.SimpleShare;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferTabViewModel : ITabViewModel, INotifyPropertyChanged
    {
    }

    /// <summary>
    /// The request to become a partner, shown while the user has no referral link: sent once, after
    /// which the description says it was sent.
    /// </summary>
    public sealed class BecomePartnerViewModel : NotifyPropertyChangedBase
    {
        private readonly IRequestPartnerStatusService _requestService;
        private readonly MobileCommand _requestCommand;
        private bool _isIBRequestSent;
        private bool _isRequesting;

        public BecomePartnerViewModel(IRequestPartnerStatusService requestService, SimpleShareViewModel shareLink)
        {
            _requestService = requestService;
            // Enabled only when no request is in flight, none has succeeded and the service
            // reports ready; IsReadyChanged re-checks it.
            _requestCommand = new MobileCommand(Request, () => !_isRequesting && !IsIBRequestSent && _requestService.IsReady);
            _requestService.IsReadyChanged += _requestCommand.RaiseCanExecuteChanged;
            // Any property change of the link re-raises IsVisible, so the two parts switch
            // together.
            shareLink.PropertyChanged += (sender, args) => RaisePropertyChanged(nameof(IsVisible));
            ShareLink = shareLink;
        }

        public bool IsVisible => !ShareLink.IsVisible;

        public string Description => IsIBRequestSent
            ? "Your request to become a partner has been sent."
            : "Become a partner to get your referral link and earn commissions on the trading of the traders you refer.";

        public bool IsIBRequestSent
        {
            get => _isIBRequestSent;
            private set
            {
                if (SetProperty(ref _isIBRequestSent, value))
                    RaisePropertyChanged(nameof(Description));
            }
        }

        public IMobileCommand RequestCommand => _requestCommand;

        private SimpleShareViewModel ShareLink { get; }

        private void Request()
        {
            // The flag is set and the command re-checked before sending, so the button turns off
            // before the request goes out.
            _isRequesting = true;
            _requestCommand.RaiseCanExecuteChanged();
            var promise = _requestService.Request();
            promise.Completed += result =>
            {
                _isRequesting = false;
                // A failed result leaves IsIBRequestSent false, so the user can try again. It is
                // set before the re-check so that the command sees it.
                IsIBRequestSent = result.Succeed;
                _requestCommand.RaiseCanExecuteChanged();
            };
            promise.Cancelled += () =>
            {
                // Cancellation only ends the in-flight state; the sent flag stays as it was.
                _isRequesting = false;
                _requestCommand.RaiseCanExecuteChanged();
            };
        }
    }

    /// <summary>The refer tab: the referral link to share, or the request to become a partner.</summary>
    [Export(typeof(ReferTabViewModel))]
    [InstancePerDependency]
    public sealed class ReferTabViewModel : NotifyPropertyChangedBase, IReferTabViewModel, INavigatableViewModel
    {
        public ReferTabViewModel(IBuildConfiguration buildConfiguration, ICTraderIBParametersStorage ibParametersStorage,
            ICopyTextToClipboardService clipboardService, IShareTextService shareTextService, IRequestPartnerStatusService requestService)
        {
            ReferralShareLinkViewModel = new SimpleShareViewModel(buildConfiguration, ibParametersStorage, clipboardService, shareTextService);
            // The same link instance is passed on, and this is what ties the visibility of the two
            // parts together.
            BecomePartnerViewModel = new BecomePartnerViewModel(requestService, ReferralShareLinkViewModel);
        }

        public string AnalyticScreenId => nameof(ReferTabViewModel);

        public string Title => "Refer";

        public SimpleShareViewModel ReferralShareLinkViewModel { get; }

        public BecomePartnerViewModel BecomePartnerViewModel { get; }
    }
}
