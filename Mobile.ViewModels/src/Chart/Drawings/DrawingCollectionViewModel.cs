using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Drawings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingCollectionViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<DrawingViewModel> DrawingCollection { get; }
        int? IndexToScroll { get; }
        bool IsEmpty { get; }
    }

    /// <summary>
    /// The drawings of the chart's symbol; follows the drawing repository as drawings are added and removed,
    /// and scrolls to a newly added one.
    /// </summary>
    public sealed class DrawingCollectionViewModel : NotifyPropertyChangedBase, IDrawingCollectionViewModel
    {
        private readonly string _symbolName;
        private readonly IMainThreadDrawingRepository _repository;
        private IReadOnlyList<DrawingViewModel> _drawingCollection = new List<DrawingViewModel>();
        private int? _indexToScroll;

        public DrawingCollectionViewModel(string symbolName, IMainThreadDrawingRepository repository)
        {
            _symbolName = symbolName;
            _repository = repository;
            _repository.Items.Changed += Refresh;
            Refresh();
        }

        public string AnalyticScreenId => "DrawingCollection";

        public IReadOnlyList<DrawingViewModel> DrawingCollection
        {
            get => _drawingCollection;
            private set
            {
                if (SetProperty(ref _drawingCollection, value))
                    RaisePropertyChanged(nameof(IsEmpty));
            }
        }

        public int? IndexToScroll
        {
            get => _indexToScroll;
            private set => SetProperty(ref _indexToScroll, value);
        }

        public bool IsEmpty => DrawingCollection.Count == 0;

        private void Refresh()
        {
            var old = DrawingCollection.ToDictionary(d => d.Drawing.InstanceId);
            var items = _repository.Items.Where(d => d.SymbolName == _symbolName)
                .Select(d => old.TryGetValue(d.InstanceId, out var existing) ? existing : new DrawingViewModel(d, _repository))
                .ToList();
            var added = items.FindIndex(d => !old.ContainsKey(d.Drawing.InstanceId));
            DrawingCollection = items;
            if (old.Count > 0 && added >= 0)
                IndexToScroll = added;
        }
    }
}
