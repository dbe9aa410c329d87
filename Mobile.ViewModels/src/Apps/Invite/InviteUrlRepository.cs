using System;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.Configurations;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Invite
{
    /// <summary>The addresses of the partner web site's pages that the invite app's tabs show.</summary>
    public interface IInviteUrlRepository : IUrlUpdateRequester
    {
        string GetUrl(UrlType urlType);

        event Action<UrlType> UrlUpdated;
    }

    /// <summary>The pages lie under the broker's referral site; an update request gives the tab its page again.</summary>
    [Export(typeof(IInviteUrlRepository), typeof(IUrlUpdateRequester))]
    public sealed class InviteUrlRepository : IInviteUrlRepository
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public InviteUrlRepository(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public event Action<UrlType> UrlUpdated;

        public string GetUrl(UrlType urlType)
        {
            var path = urlType switch
            {
                UrlType.Partners => "partners",
                UrlType.Settings => "settings",
                UrlType.AffiliateSignupAndBalance => "affiliate",
                _ => throw new ArgumentOutOfRangeException(nameof(urlType), urlType, null),
            };
            return $"{_buildConfiguration.PartnerInfo.ReferalUrlBase.TrimEnd('/')}/{path}";
        }

        public void RequestUpdate(UrlType urlType) => UrlUpdated?.Invoke(urlType);
    }

    /// <summary>A tab of the invite app that shows a page of the partner web site.</summary>
    public abstract class InviteWebViewTabViewModelBase : Base.NotifyPropertyChangedBase, Base.Tabs.ITabViewModel
    {
        private readonly UrlType _urlType;
        private readonly IInviteUrlRepository _urlRepository;
        private string _currentUrl;

        protected InviteWebViewTabViewModelBase(string title, UrlType urlType, IInviteUrlRepository urlRepository)
        {
            Title = title;
            _urlType = urlType;
            _urlRepository = urlRepository;
            _urlRepository.UrlUpdated += type =>
            {
                if (type == _urlType)
                {
                    _currentUrl = _urlRepository.GetUrl(_urlType);
                    RaisePropertyChanged(nameof(CurrentUrl));
                }
            };
            _currentUrl = _urlRepository.GetUrl(_urlType);
        }

        public string Title { get; }

        /// <summary>The page shown; the view writes back the page the user browsed to.</summary>
        public string CurrentUrl
        {
            get => _currentUrl;
            set => SetProperty(ref _currentUrl, value);
        }

        public bool IsHorizontalScrollDisabled => false;
    }
}
