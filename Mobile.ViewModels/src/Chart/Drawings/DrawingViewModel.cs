using Common.Domain.Drawings;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// One drawing in the chart's drawing list: its name, lock state, delete button and an expandable settings group.
    /// </summary>
    public sealed class DrawingViewModel : NotifyPropertyChangedBase
    {
        private bool _isExpanded;

        public DrawingViewModel(IMainThreadDrawing drawing, IMainThreadDrawingRepository repository)
        {
            Drawing = drawing;
            RemoveCommand = new MobileCommand(() => repository.Remove(Drawing));
            ToggleLockCommand = new MobileCommand(() =>
            {
                Drawing.IsLocked = !Drawing.IsLocked;
                RaisePropertyChanged(nameof(IsLocked));
            });
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public IMainThreadDrawing Drawing { get; }

        /// <summary>The drawing's kind in words, e.g. "Fibonacci Retracement".</summary>
        public string Title => System.Text.RegularExpressions.Regex.Replace(Drawing.DrawingType.ToString(), "(?<=[a-z])(?=[A-Z])", " ");

        public bool IsLocked => Drawing.IsLocked;

        public bool IsExpanded
        {
            get => _isExpanded;
            private set => SetProperty(ref _isExpanded, value);
        }

        public IMobileCommand RemoveCommand { get; }

        public IMobileCommand ToggleLockCommand { get; }

        public IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
