/*
 * Tracks the current theme from the main activity and keeps two copies of it, each with its own
 * change event. One copy is updated on the UI thread. The other is updated on the main thread
 * through a dispatcher. The constructor subscribes to activity changes asynchronously on the UI
 * thread, so both themes may still be null right after construction. Dispose only removes that
 * subscription.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Application.Themes;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.MainActivity;
namespace Mobile.Droid.miriNex.Services;
/// <summary>
/// Normally, you shouldn't use the class as the dependency in the constructor. Instead, you should use <see cref="IThemeProvider"/> interface.
/// <para>
/// But in the unique case of a class constructor running on MainThread, you can explicitly use <see cref="IMainThread{T}.Data"/> or <see cref="DroidThemeProvider.MainThreadTheme"/>
/// </para>
/// </summary>
public class DroidThemeProvider : IDisposable, IThemeProvider
{
    private readonly IMainThreadDispatcher _mainThreadDispatcher;
    private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
    private Theme? _mainThreadTheme;
    private Theme? _uiThreadTheme;

    public DroidThemeProvider(IUIThreadMainActivityProvider uiThreadMainActivityProvider, IUIThreadDispatcher uiThreadDispatcher, IMainThreadDispatcher mainThreadDispatcher)
    {
        _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
        _mainThreadDispatcher = mainThreadDispatcher;

        uiThreadDispatcher.ExecuteAsync((Action)(() =>
        {
            _uiThreadMainActivityProvider.Changed += OnMainActivityChanged;
            OnMainActivityChanged();
        }));
    }

    public Theme? UIThreadTheme
    {
        get => _uiThreadTheme;
        private set
        {
            // An equal value is ignored, so the change event fires only when the theme actually
            // changes.
            if (_uiThreadTheme == value) return;

            _uiThreadTheme = value;
            UIThreadThemeChanged.Raise();
        }
    }

    public Theme? MainThreadTheme
    {
        get => _mainThreadTheme;
        private set
        {
            if (_mainThreadTheme == value) return;

            _mainThreadTheme = value;
            MainThreadThemeChanged.Raise();
        }
    }

    public event Action? MainThreadThemeChanged;
    public event Action? UIThreadThemeChanged;

    private void OnMainActivityChanged()
    {
        // With no activity, both themes keep their previous values.
        if (_uiThreadMainActivityProvider.MainActivity is null) return;

        // The same theme is applied on the UI thread at once and queued for the main thread, so
        // the two properties can briefly differ.
        var theme = _uiThreadMainActivityProvider.MainActivity.GetTheme();
        UIThreadTheme = theme;

        _mainThreadDispatcher.ExecuteAsync(() =>
        {
            MainThreadTheme = theme;
        });
    }

    public void Dispose()
    {
        _uiThreadMainActivityProvider.Changed -= OnMainActivityChanged;
    }
}
