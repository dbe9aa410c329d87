using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    /// <summary>
    /// A parameter button of a drawing sheet. A tap runs the parameter's own action; a parameter with contained
    /// parameters (the settings rows under the strip) is then selected by its sheet, or unselected when it was.
    /// </summary>
    public interface IDrawingParametersSheetParameterViewModel : INotifyPropertyChanged
    {
        SheetDrawingParameterIcon Icon { get; }
        bool IsGroupStarter { get; }
        bool IsSelected { get; }
        IMobileCommand TapCommand { get; }
        IReadOnlyList<object> ContainedParameters { get; }
    }

    public interface IDrawingParametersSheetColorParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        Argb Argb { get; }
    }

    public interface IDrawingParametersSheetTextSizeParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        int TextSize { get; }
    }

    public interface IDrawingParametersSheetToggleParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        bool ParameterChecked { get; }
    }

    /// <summary>A parameter shown by its title (a level of prices or times) instead of an icon.</summary>
    public interface IDrawingParametersSheetTextParameterViewModel : INotifyPropertyChanged
    {
        string Title { get; }
        bool IsGroupStarter { get; }
        bool IsSelected { get; }
        IMobileCommand TapCommand { get; }
        IReadOnlyList<object> ContainedParameters { get; }
    }

    /// <summary>What every sheet parameter shares: group start, selection, tap and the contained parameters.</summary>
    public abstract class DrawingParametersSheetParameterViewModelBase : NotifyPropertyChangedBase
    {
        private bool _isSelected;

        protected DrawingParametersSheetParameterViewModelBase(bool isGroupStarter, IReadOnlyList<object> containedParameters, Action tap)
        {
            IsGroupStarter = isGroupStarter;
            ContainedParameters = containedParameters ?? Array.Empty<object>();
            TapCommand = new MobileCommand(() =>
            {
                tap?.Invoke();
                Tapped?.Invoke(this);
            });
        }

        /// <summary>Raised after a tap, for the sheet that selects the parameter.</summary>
        public event Action<DrawingParametersSheetParameterViewModelBase> Tapped;

        public bool IsGroupStarter { get; }
        public IReadOnlyList<object> ContainedParameters { get; }
        public IMobileCommand TapCommand { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>Re-reads the values the parameter shows (a contained parameter may have changed them).</summary>
        public void Refresh() => RaisePropertyChanged(string.Empty);
    }

    public class DrawingParametersSheetParameterViewModel : DrawingParametersSheetParameterViewModelBase, IDrawingParametersSheetParameterViewModel
    {
        public DrawingParametersSheetParameterViewModel(SheetDrawingParameterIcon icon, bool isGroupStarter, IReadOnlyList<object> containedParameters = null, Action tap = null)
            : base(isGroupStarter, containedParameters, tap)
        {
            Icon = icon;
        }

        public SheetDrawingParameterIcon Icon { get; }
    }

    /// <summary>A drawing's colour: the icon is tinted with it; its contained parameters choose it.</summary>
    public sealed class DrawingParametersSheetColorParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetColorParameterViewModel
    {
        private readonly Func<Argb> _argb;

        public DrawingParametersSheetColorParameterViewModel(SheetDrawingParameterIcon icon, bool isGroupStarter, Func<Argb> argb, IReadOnlyList<object> containedParameters)
            : base(icon, isGroupStarter, containedParameters)
        {
            _argb = argb;
        }

        public Argb Argb => _argb();
    }

    /// <summary>A text drawing's font size, shown as its number.</summary>
    public sealed class DrawingParametersSheetTextSizeParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetTextSizeParameterViewModel
    {
        private readonly Func<int> _textSize;

        public DrawingParametersSheetTextSizeParameterViewModel(SheetDrawingParameterIcon icon, bool isGroupStarter, Func<int> textSize, IReadOnlyList<object> containedParameters)
            : base(icon, isGroupStarter, containedParameters)
        {
            _textSize = textSize;
        }

        public int TextSize => _textSize();
    }

    /// <summary>An on/off parameter (lock, fill, extend...): a tap switches it.</summary>
    public sealed class DrawingParametersSheetToggleParameterViewModel : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetToggleParameterViewModel
    {
        private readonly Func<bool> _get;

        public DrawingParametersSheetToggleParameterViewModel(SheetDrawingParameterIcon icon, bool isGroupStarter, Func<bool> get, Action<bool> set)
            : base(icon, isGroupStarter, null, () => set(!get()))
        {
            _get = get;
            Tapped += _ => RaisePropertyChanged(nameof(ParameterChecked));
        }

        public bool ParameterChecked => _get();
    }

    public sealed class DrawingParametersSheetTextParameterViewModel : DrawingParametersSheetParameterViewModelBase, IDrawingParametersSheetTextParameterViewModel
    {
        public DrawingParametersSheetTextParameterViewModel(string title, bool isGroupStarter, IReadOnlyList<object> containedParameters)
            : base(isGroupStarter, containedParameters, null)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
