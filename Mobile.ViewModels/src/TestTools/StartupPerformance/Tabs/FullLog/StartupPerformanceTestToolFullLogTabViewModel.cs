/*
 * Full log tab: builds the complete startup report text once, in the constructor, from the
 * measurer's total time and root measures with a default report configuration. The copy command
 * copies that stored text, so what is copied always matches what the tab shows, even if more
 * measures are recorded afterwards.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
    public interface IStartupPerformanceTestToolFullLogTabViewModel : ITabViewModel
    {
        string FullLog { get; }

        IMobileCommand CopyFullReportToClipboardCommand { get; }
    }

    /// <summary>The whole startup report as text, which the tester copies.</summary>
    [Export(typeof(IStartupPerformanceTestToolFullLogTabViewModel))]
    [InstancePerDependency]
    public sealed class StartupPerformanceTestToolFullLogTabViewModel : NotifyPropertyChangedBase, IStartupPerformanceTestToolFullLogTabViewModel
    {
        public StartupPerformanceTestToolFullLogTabViewModel(IPerformanceMeasurer measurer, IPerformanceMeasuresFormattingService formattingService, ICopyTextToClipboardService clipboardService)
        {
            FullLog = formattingService.BuildFullReportThreadSafe(new PerformanceReportConfiguration(), measurer.TotalMeasuredTimeInSeconds, measurer.GetRootMeasures());
            CopyFullReportToClipboardCommand = new MobileCommand(() => clipboardService.CopyToClipboard(FullLog));
        }

        public string Title => "Full log";

        /// <summary>
        /// Never changes after construction, so it raises no change notification.
        /// </summary>
        public string FullLog { get; }

        public IMobileCommand CopyFullReportToClipboardCommand { get; }
    }
}
