/*
 * Builds the test tools screen as a fixed list of rows, each pairing a title with a command that
 * wraps an action. Three rows navigate to a report screen, and each report view model is created
 * through its factory only when the row is tapped. One row marks memory through a static call, and
 * one runs the injected garbage collection command. The list is built once in the constructor and
 * is exposed as read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.MemoryProfiling;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TestTools.Memory;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.ViewModels.TestTools
{
    /// <summary>A row of the test tools list: a tool that a tap opens or runs.</summary>
    public interface ITestToolsItemViewModel
    {
        string Title { get; }

        MenuIconType? IconType { get; }

        IMobileCommand Command { get; }
    }

    public interface ITestToolsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<ITestToolsItemViewModel> Items { get; }
    }

    public sealed class TestToolsItemViewModel : ITestToolsItemViewModel
    {
        public TestToolsItemViewModel(string title, Action action)
        {
            Title = title;
            // The command only wraps the action, so nothing runs until the command executes.
            Command = new MobileCommand(action);
        }

        public string Title { get; }

        /// <summary>
        /// Every row shows the same Settings icon, so this value is never null even though the
        /// interface allows null.
        /// </summary>
        public MenuIconType? IconType => MenuIconType.Settings;

        public IMobileCommand Command { get; }
    }

    /// <summary>The test tools screen: the reports of startup time and memory, and the memory actions.</summary>
    [Export(typeof(ITestToolsViewModel))]
    [InstancePerDependency]
    public sealed class TestToolsViewModel : NotifyPropertyChangedBase, ITestToolsViewModel
    {
        public TestToolsViewModel(INavigationService navigationService,
            IFactory<IStartupPerformanceTestToolViewModel> startupPerformanceFactory,
            IFactory<IMemoryTrafficReportTestToolViewModel> memoryTrafficFactory,
            IFactory<MemoryReportViewModel> memoryReportFactory,
            ICollectGarbageCommand collectGarbageCommand)
        {
            // Each factory is called inside its lambda, so every tap creates a new screen view
            // model instead of reusing one. The order of this array is the order of the rows.
            Items = new ITestToolsItemViewModel[]
            {
                new TestToolsItemViewModel("Startup performance", () => navigationService.Navigate(startupPerformanceFactory.Create())),
                new TestToolsItemViewModel("Memory traffic", () => navigationService.Navigate(memoryTrafficFactory.Create())),
                new TestToolsItemViewModel("Memory report", () => navigationService.Navigate(memoryReportFactory.Create())),
                new TestToolsItemViewModel("Mark memory", MemoryMonitorService.MarkMemory),
                new TestToolsItemViewModel("Collect garbage", collectGarbageCommand.Execute),
            };
        }

        /// <summary>
        /// The analytics id is the class name through nameof, so renaming the class changes the id
        /// that is reported.
        /// </summary>
        public string AnalyticScreenId => nameof(TestToolsViewModel);

        public IReadOnlyList<ITestToolsItemViewModel> Items { get; }
    }
}
