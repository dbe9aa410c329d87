/*
 * Allocations tab of the memory traffic tool: it groups the recorder's entries by type, so each
 * row totals a type over all its creation stack traces. Filtering, sorting and copying come from
 * the list base, and the copied report titles each row by the type's full name. Tapping a row's
 * details asks the factory for a new details view model for that type and navigates to it. Each
 * opening therefore takes its own snapshot of the recorder.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
    public interface IMemoryTrafficReportTestToolAllocationsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations { get; }

        bool IsFullyCollectedVisible { get; }

        MemoryTrafficTestToolAllocationsSortingOrder SortingOrder { get; }

        IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

        IMobileCommand SwitchSortingOrderCommand { get; }

        IMobileCommand CopyToClipboardCommand { get; }
    }

    /// <summary>The recorded traffic by type; a row's details show it by the place of creation.</summary>
    [Export(typeof(IMemoryTrafficReportTestToolAllocationsTabViewModel))]
    [InstancePerDependency]
    public sealed class MemoryTrafficReportTestToolAllocationsTabViewModel : MemoryTrafficListViewModelBase<IMemoryTrafficAllocationViewModel>, IMemoryTrafficReportTestToolAllocationsTabViewModel
    {
        private readonly IMemoryTrafficRecorder _recorder;
        private readonly INavigationService _navigationService;
        private readonly IFactory<System.Type, IMemoryTrafficAllocationDetailsViewModel> _detailsFactory;

        public MemoryTrafficReportTestToolAllocationsTabViewModel(IMemoryTrafficRecorder recorder, INavigationService navigationService,
            IFactory<System.Type, IMemoryTrafficAllocationDetailsViewModel> detailsFactory, ICopyTextToClipboardService clipboardService)
            : base(clipboardService)
        {
            _recorder = recorder;
            _navigationService = navigationService;
            _detailsFactory = detailsFactory;
            // Runs only after the fields are set, because building rows needs the recorder, the
            // navigation service and the factory.
            Update();
        }

        public string Title => "Allocations";

        public IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations => Items;

        protected override IEnumerable<IMemoryTrafficAllocationViewModel> CreateItems()
            => _recorder.GetEntries().GroupBy(entry => entry.Type)
                        .Select(group => new MemoryTrafficAllocationViewModel(group.Key, group.ToList(), type => _navigationService.Navigate(_detailsFactory.Create(type))));

        protected override string GetTitle(IMemoryTrafficAllocationViewModel item) => item.TypeName;

        protected override void OnItemsChanged() => RaisePropertyChanged(nameof(Allocations));
    }
}
