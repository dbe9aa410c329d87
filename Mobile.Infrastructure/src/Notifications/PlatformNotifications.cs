using System.Threading;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Notifications
{
    /// <summary>
    /// Shows a local notification on the device.
    /// </summary>
    public interface IPlatformNotificationService
    {
        void Show(IPlatformNotification notification);
    }

    /// <summary>
    /// What a local notification shows: texts, an optional image, the links it opens and how it alerts.
    /// </summary>
    public interface IPlatformNotification
    {
        string Title { get; }
        string Subtitle { get; }
        string Body { get; }
        string ImageUrl { get; }
        string DefaultLink { get; }
        string FirstActionTitle { get; }
        string FirstActionLink { get; }
        string SecondActionTitle { get; }
        string SecondActionLink { get; }
        bool IsVibrationRequired { get; }
        bool IsSoundRequired { get; }
    }

    public interface INotificationIdGenerator
    {
        int GenerateNotificationId();
    }

    /// <summary>
    /// Gives each notification of the process its own id, so a new one never replaces a shown one.
    /// </summary>
    [Export(typeof(INotificationIdGenerator))]
    public class NotificationIdGenerator : INotificationIdGenerator
    {
        private int _lastId;

        public int GenerateNotificationId() => Interlocked.Increment(ref _lastId);
    }
}
