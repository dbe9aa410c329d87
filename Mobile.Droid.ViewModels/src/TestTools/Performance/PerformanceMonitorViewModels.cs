using System.ComponentModel;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    /// <summary>
    /// Test tool overlay: the UI thread's sampling and a monitor of each of the two dispatchers (main and UI).
    /// </summary>
    public interface IPerformanceMonitorViewModel : INotifyPropertyChanged
    {
        ISamplingViewModel SamplingViewModel { get; }

        IDispatcherMonitorViewModel MainThreadMonitorViewModel { get; }

        IDispatcherMonitorViewModel UIThreadMonitorViewModel { get; }
    }

    /// <summary>
    /// One dispatcher: its name, its queue sizes and how busy it is.
    /// </summary>
    public interface IDispatcherMonitorViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IQueueSizeViewModel QueueSizeViewModel { get; }

        ISamplingViewModel LoadingViewModel { get; }
    }
}
