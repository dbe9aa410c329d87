/*
 * View models for the rows of chart settings. Each row reads and writes the owner's value through
 * the given functions, so every get shows the current setting and every set changes it at once.
 * Number rows refuse values outside their bounds and put the bounds into the field's errors.
 * Colour rows raise a change only when the colour differs, and open the colour picker with
 * themselves as the owner. The row of ready colours follows its colour setting to mark the
 * matching chip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// A number setting (an indicator's period, a drawing's line width): a value outside its bounds is refused
    /// and shown as the field's error.
    /// </summary>
    public class NumberParameterViewModel<T> : NotifyPropertyChangedBase, IViewModelWithValidation where T : struct, IComparable<T>
    {
        private readonly Func<T> _get;
        private readonly Action<T> _set;

        public NumberParameterViewModel(string name, Func<T> get, Action<T> set, T? minValue, T? maxValue, T stepSize)
        {
            Name = name;
            _get = get;
            _set = set;
            MinValue = minValue;
            MaxValue = maxValue;
            StepSize = stepSize;
        }

        public string Name { get; }
        public T? MinValue { get; }
        public T? MaxValue { get; }
        public T StepSize { get; }
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public T Value
        {
            get => _get();
            set
            {
                // Bounds are inclusive and either may be missing: with 1 and 100, the values 0 and
                // 101 are refused while 1 and 100 pass.
                var outOfRange = (MinValue.HasValue && value.CompareTo(MinValue.Value) < 0) || (MaxValue.HasValue && value.CompareTo(MaxValue.Value) > 0);
                // A missing bound prints as empty, so a maximum of 100 alone reads " - 100"; a
                // valid value clears the error.
                Errors[nameof(Value)] = outOfRange ? $"{MinValue} - {MaxValue}" : null;
                // A refused value is not stored, so the getter still returns the old one; an equal
                // value is neither stored nor announced.
                if (outOfRange || value.Equals(_get()))
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>A colour setting: shown as a swatch, changed in the colour picker.</summary>
    public class ColorParameterViewModel : NotifyPropertyChangedBase, IColorOwner
    {
        private readonly Func<Argb> _get;
        private readonly Action<Argb> _set;

        public ColorParameterViewModel(string name, Func<Argb> get, Action<Argb> set, IColorSelectionService colorSelectionService)
        {
            Name = name;
            _get = get;
            _set = set;
            // The picker gets this row as the owner and the current colour to start from.
            ShowColorPickerCommand = new MobileCommand(() => colorSelectionService.ShowColorPalette(this, Argb));
        }

        public string Name { get; }

        public Argb Argb
        {
            get => _get();
            set
            {
                // Compares against the owner's current colour, so picking the same colour raises
                // nothing.
                if (value == _get())
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }

        public IMobileCommand ShowColorPickerCommand { get; }

        /// <summary>
        /// The picker's result goes through the Argb setter like any other change.
        /// </summary>
        public void SetColorThreadSafe(Argb argb) => Argb = argb;
    }

    /// <summary>A row of ready colours to pick from, and a custom one from the colour picker.</summary>
    public sealed class ColorRowParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly ColorParameterViewModel _color;

        public ColorRowParameterViewModel(ColorParameterViewModel color, IEnumerable<Argb> palette)
        {
            _color = color;
            // Each chip writes its colour into the setting; the change notice then comes back
            // through Refresh.
            SelectableColors = palette.Select(a => (IColorViewModel)new ColorViewModel(a, c => color.Argb = c)).ToList();
            SelectCustomColorCommand = color.ShowColorPickerCommand;
            // Any change of the colour setting refreshes the chips, and the first call marks the
            // starting colour.
            color.PropertyChanged += (_, __) => Refresh();
            Refresh();
        }

        public IReadOnlyList<IColorViewModel> SelectableColors { get; }
        public IMobileCommand SelectCustomColorCommand { get; }
        public Argb Argb => _color.Argb;

        /// <summary>The ready colour the setting has; null for a custom colour.</summary>
        public IColorViewModel SelectedColorViewModel => SelectableColors.FirstOrDefault(c => c.Argb == Argb);

        private void Refresh()
        {
            // The cast holds because the constructor builds every chip as a ColorViewModel; every
            // chip equal to the colour is marked, so a duplicated ready colour marks both chips.
            foreach (ColorViewModel c in SelectableColors)
                c.IsSelected = c.Argb == Argb;
            RaisePropertyChanged(nameof(Argb));
            RaisePropertyChanged(nameof(SelectedColorViewModel));
        }
    }

    /// <summary>A colour with its opacity, and the row of ready colours (the view shows it while picking).</summary>
    public sealed class ColorAndOpacityRowParameterViewModel : NotifyPropertyChangedBase
    {
        private bool _isColorRowVisible;

        public ColorAndOpacityRowParameterViewModel(ColorParameterViewModel color, ColorRowParameterViewModel colorRow, SliderOpacityDrawingParameterViewModel opacity)
        {
            ColorParameterViewModel = color;
            ColorRowParameterViewModel = colorRow;
            SliderOpacityDrawingParameterViewModel = opacity;
        }

        public ColorParameterViewModel ColorParameterViewModel { get; }
        public ColorRowParameterViewModel ColorRowParameterViewModel { get; }
        public SliderOpacityDrawingParameterViewModel SliderOpacityDrawingParameterViewModel { get; }
        public bool IsColorRowVisible
        {
            get => _isColorRowVisible;
            set => SetProperty(ref _isColorRowVisible, value);
        }
    }
}
