using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    /// <summary>
    /// Test-tools switch for reporting UI thread policy violations; Changed fires when IsEnabled changes.
    /// </summary>
    public interface IUIThreadPolicyViolationSettingsService
    {
        bool IsEnabled { get; set; }

        event Action Changed;
    }

    /// <summary>
    /// Kept in memory for the app's run: off at start.
    /// </summary>
    [Export(typeof(IUIThreadPolicyViolationSettingsService), InstanceKind.Singleton)]
    public class UIThreadPolicyViolationSettingsService : IUIThreadPolicyViolationSettingsService
    {
        private bool _isEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value) return;
                _isEnabled = value;
                Changed?.Invoke();
            }
        }

        public event Action Changed;
    }
}
