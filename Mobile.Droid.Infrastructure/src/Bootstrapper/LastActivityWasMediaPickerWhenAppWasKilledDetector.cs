namespace Mobile.Droid.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Nothing asks it for a result yet; it is resolved at root start as the root bootstrapper requires.
    /// </summary>
    public class LastActivityWasMediaPickerWhenAppWasKilledDetector : ILastActivityWasMediaPickerWhenAppWasKilledDetector
    {
    }
}
