namespace Mobile.Droid.Infrastructure.Navigation
{
    /// <summary>
    /// Whether fragment transactions may be committed now: the activity turns it on when its
    /// fragments resume and off before it saves its state or stops.
    /// </summary>
    public interface IFragmentTransactionAvailabilityService
    {
        bool IsEnabled { get; set; }

        /// <summary>Raised when IsEnabled changes.</summary>
        event System.Action IsEnabledChanged;
    }
}
