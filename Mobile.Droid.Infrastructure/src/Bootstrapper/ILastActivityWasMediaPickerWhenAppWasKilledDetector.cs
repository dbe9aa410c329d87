namespace Mobile.Droid.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Resolved at root start so that it follows the activities from the first one on.
    /// </summary>
    public interface ILastActivityWasMediaPickerWhenAppWasKilledDetector
    {
    }
}
