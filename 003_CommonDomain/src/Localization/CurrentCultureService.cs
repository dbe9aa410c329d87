using System;
using System.Globalization;
using Common.Domain.Application.Events;
using Core.Container.Attributes;

namespace Common.Domain.Localization
{
    /// <summary>
    /// Holds the app's culture name and applies it to the process (the default formatting and UI culture
    /// of every thread, which none sets for itself), then tells the listeners; until a name is set the process keeps the device's culture.
    /// </summary>
    [Export(typeof(ICurrentCultureService))]
    public class CurrentCultureService : ICurrentCultureService
    {
        private readonly Event<ICurrentCultureChangedListener> _currentCultureChangedEvent = new Event<ICurrentCultureChangedListener>();
        private string _cultureName;

        public bool WasValueSet => _cultureName != null;

        public IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent => _currentCultureChangedEvent;

        public event Action CurrentCultureChangedByUser;

        public void ChangeCurrentCultureNameWithoutApplying(string value)
        {
            _cultureName = value;
        }

        public void ApplyCulture(string cultureName, CultureChangeType changeType)
        {
            _cultureName = cultureName;
            ApplyCurrentCulture();
            if (changeType == CultureChangeType.ByUser)
                CurrentCultureChangedByUser?.Invoke();
        }

        public string GetCurrentCultureName() => _cultureName ?? CultureInfo.CurrentUICulture.Name;

        public void ApplyCurrentCulture()
        {
            if (_cultureName == null)
                return;

            // Only the process's default: a thread's own culture would win over it, and setting it here (at the start on the main
            // thread, later on the UI thread) kept the main thread, where the domain raises its changes, on the culture of the start.
            var culture = CultureInfo.GetCultureInfo(_cultureName);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
            _currentCultureChangedEvent.ForEachListener(listener => listener.OnCurrentCultureChanged());
        }
    }
}
