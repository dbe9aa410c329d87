/*
 * Reacts to culture changes by either recreating the main activity or only notifying UI listeners.
 * The direction check runs through the main-thread dispatcher, then the chosen action runs through
 * the UI-thread dispatcher at high priority. Construction itself must happen on the main thread.
 */
using Common.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;
using System.Threading.Tasks;
using Android.App;
using Mobile.Droid.miriNex.Services.MainActivity;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Android.Material.Dialog;
using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Threading;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Localization;
using Core.Framework.Extension.Threading;
using static Core.Framework.Extension.Threading.Asserts.ThreadAssert;
using Mobile.Droid.Infrastructure.Services.Culture;

namespace Mobile.Droid.miriNex.Infrastructure.Localization;

public class DroidLanguageSwitchHandler : LanguageSwitchBaseHandler
{
    private readonly ICurrentCultureUIThreadNotificationService _cultureUIThreadNotificationService;
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IUIThreadMainActivityProvider _mainActivityProvider;
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IPhoneCultureService _phoneCultureService;
    private readonly IUIThreadDispatcher _uiThreadDispatcher;


    public DroidLanguageSwitchHandler(ICurrentCultureService currentCultureService, ITopViewModelService topViewModelService, IUIThreadMainActivityProvider mainActivityProvider, IUIThreadDispatcher uiThreadDispatcher, IMainThreadDispatcher mainThreadDispatcher, IPhoneCultureService phoneCultureService, ICurrentCultureUIThreadNotificationService cultureUIThreadNotificationService) : base(currentCultureService, topViewModelService)
    {
        IsMain();

        _currentCultureService = currentCultureService;
        _mainActivityProvider = mainActivityProvider;
        _uiThreadDispatcher = uiThreadDispatcher;
        _mainThreadDispatcher = mainThreadDispatcher;
        _phoneCultureService = phoneCultureService;
        _cultureUIThreadNotificationService = cultureUIThreadNotificationService;
    }

    public override void OnCurrentCultureChanged()
    {
        // The dispatch isn't awaited here, so callers return before the new culture is applied.
        _mainThreadDispatcher.ExecuteAsync(async () => { await Apply(); }, DispatcherPriority.Normal, PublicCancellationToken.None);
    }

    private async Task Apply()
    {
        // Evaluated before switching dispatchers, so the UI lambda only reads the captured result.
        var shouldRecreateActivity = _phoneCultureService.CheckIfMainActivityHasDifferentLanguageDirectionInMainThread(_currentCultureService.GetCurrentCultureName());

        await _uiThreadDispatcher.ExecuteAsync(() =>
        {
            // When the check reports a different direction, the activity is recreated and no
            // notification is raised here. Otherwise only the culture-changed notification is
            // raised.
            if (shouldRecreateActivity)
            {
                // If no main activity exists at that moment, nothing is done for this change.
                if (_mainActivityProvider.MainActivity is not { } mainActivity) return;

                if (shouldRecreateActivity) mainActivity.Recreate();
            }
            else
            {
                _cultureUIThreadNotificationService.RaiseCurrentCultureChanged();
            }
        }, DispatcherPriority.High, PublicCancellationToken.None);
    }
}
