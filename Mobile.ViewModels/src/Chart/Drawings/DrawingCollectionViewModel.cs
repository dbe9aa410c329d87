using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingCollectionViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IExpandableCollectionAdapter DrawingCollection { get; }
        int? IndexToScroll { get; }
        bool IsEmpty { get; }
    }

    /// <summary>
    /// The drawings of the chart's symbol; follows the drawing repository as drawings are added and removed,
    /// and scrolls to a newly added one. Each drawing's settings show under it while it is expanded.
    /// </summary>
    public sealed class DrawingCollectionViewModel : NotifyPropertyChangedBase, IDrawingCollectionViewModel
    {
        private readonly string _symbolName;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IColorSelectionService _colorSelectionService;
        private readonly INavigationService _navigationService;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly ExpandableTreeItems _rows = new ExpandableTreeItems();
        private IReadOnlyList<DrawingViewModel> _drawings = new List<DrawingViewModel>();
        private int? _indexToScroll;

        public DrawingCollectionViewModel(string symbolName, IMainThreadDrawingRepository repository, IUIThreadDispatcher uiThread,
            IColorSelectionService colorSelectionService = null, INavigationService navigationService = null)
        {
            _uiThread = uiThread;
            _symbolName = symbolName;
            _repository = repository;
            _colorSelectionService = colorSelectionService;
            _navigationService = navigationService;
            _repository.Items.Changed += Refresh;
            Refresh();
        }

        public string AnalyticScreenId => "DrawingCollection";

        /// <summary>The rows: each drawing, and the settings of an expanded one.</summary>
        public IExpandableCollectionAdapter DrawingCollection => _rows;

        public IReadOnlyList<DrawingViewModel> Drawings => _drawings;

        public int? IndexToScroll
        {
            get => _indexToScroll;
            private set => SetProperty(ref _indexToScroll, value);
        }

        public bool IsEmpty => _drawings.Count == 0;

        /// <summary>The drawings are read where the repository raises; the rows the view lays out change on the UI thread.</summary>
        private void Refresh()
        {
            var old = _drawings.ToDictionary(d => d.Drawing.InstanceId);
            var items = _repository.Items.Where(d => d.SymbolName == _symbolName)
                .Select(d => old.TryGetValue(d.InstanceId, out var existing) ? existing : new DrawingViewModel(d, _repository, _colorSelectionService, _navigationService))
                .ToList();
            var added = items.Find(d => !old.ContainsKey(d.Drawing.InstanceId));
            _drawings = items;
            _uiThread.ExecuteAsync(() =>
            {
                _rows.SetRoots(items);
                if (old.Count > 0 && added != null)
                    IndexToScroll = _rows.IndexOf(added);
            });
            RaisePropertyChanged(nameof(Drawings));
            RaisePropertyChanged(nameof(IsEmpty));
        }
    }
}
