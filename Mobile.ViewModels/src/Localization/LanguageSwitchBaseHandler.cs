using Common.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Localization
{
    /// <summary>Applies the app's culture to the UI when it changes (the platform says how).</summary>
    public interface ILanguageSwitchHandler : ICurrentCultureChangedListener
    {
    }

    /// <summary>Listens to the current culture from construction on (in Mobile.ViewModels: it takes ITopViewModelService).</summary>
    public abstract class LanguageSwitchBaseHandler : ILanguageSwitchHandler
    {
        protected LanguageSwitchBaseHandler(ICurrentCultureService currentCultureService, ITopViewModelService topViewModelService)
        {
            TopViewModelService = topViewModelService;
            currentCultureService.CurrentCultureChangedEvent.AddListener(this);
        }

        protected ITopViewModelService TopViewModelService { get; }

        public abstract void OnCurrentCultureChanged();
    }
}
