using System;
using System.Globalization;
using Common.Domain.Application.Events;
using Core.Container.Attributes;

namespace Common.Domain.Localization
{
    /// <summary>
    /// Holds the app's culture name and applies it to the process (formatting and UI culture of every
    /// thread), then tells the listeners; until a name is set the process keeps the device's culture.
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

            var culture = CultureInfo.GetCultureInfo(_cultureName);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
            _currentCultureChangedEvent.ForEachListener(listener => listener.OnCurrentCultureChanged());
        }
    }
}
