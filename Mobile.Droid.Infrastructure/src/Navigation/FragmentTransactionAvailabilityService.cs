/*
 * Holds one on/off flag and raises IsEnabledChanged only when a set actually changes its value.
 */
using System;

namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// One activity's fragment transaction availability (UI thread).
    /// </summary>
    public class FragmentTransactionAvailabilityService : IFragmentTransactionAvailabilityService
    {
        private bool _isEnabled;

        public event Action IsEnabledChanged;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                // Setting the same value again raises no event, so listeners see only real
                // changes.
                if (_isEnabled == value)
                    return;
                _isEnabled = value;
                IsEnabledChanged?.Invoke();
            }
        }
    }
}
