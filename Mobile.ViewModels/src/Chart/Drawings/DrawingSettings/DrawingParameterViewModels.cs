/*
 * Wraps single drawing settings as bindable rows for a settings list. Each row keeps no value of
 * its own: it reads through a getter delegate and writes through a setter delegate supplied by the
 * caller. It skips writes equal to the current value and raises PropertyChanged only after a real
 * write. Price and text rows also validate, recording an error and refusing the write for empty or
 * non-positive input. Magnet rows offer either three commands or a list of all MagnetType values,
 * and level rows forward straight to a drawing level and refresh on its updates.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Drawings.Magnet;
using Core.Binding.Core;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>A whole-number setting of a drawing (line width, dash).</summary>
    public sealed class DrawingNumberParameterViewModel<T> : NumberParameterViewModel<T> where T : struct, IComparable<T>
    {
        /// <summary>
        /// Adds nothing to NumberParameterViewModel; the name, delegates, bounds and step are
        /// passed through unchanged.
        /// </summary>
        public DrawingNumberParameterViewModel(string name, Func<T> get, Action<T> set, T? minValue, T? maxValue, T stepSize)
            : base(name, get, set, minValue, maxValue, stepSize)
        {
        }
    }

    /// <summary>A drawing's colour.</summary>
    public sealed class DrawingColorParameterViewModel : ColorParameterViewModel
    {
        public DrawingColorParameterViewModel(string name, Func<Argb> get, Action<Argb> set, IColorSelectionService colorSelectionService)
            : base(name, get, set, colorSelectionService)
        {
        }
    }

    /// <summary>An on/off setting of a drawing (show prices, show angle, extend...).</summary>
    public sealed class SwitchBooleanParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<bool> _get;
        private readonly Action<bool> _set;

        public SwitchBooleanParameterViewModel(string name, Func<bool> get, Action<bool> set)
        {
            Name = name;
            _get = get;
            _set = set;
        }

        public string Name { get; }

        public bool Value
        {
            // Read through the delegate each time, so it returns the drawing's current value even
            // after a change made elsewhere. Such an outside change raises no notification here.
            get => _get();
            set
            {
                // An unchanged value returns early, so binding the same state again neither writes
                // to the drawing nor raises PropertyChanged.
                if (value == _get())
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>An opacity in percent on a slider.</summary>
    public sealed class SliderOpacityDrawingParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<int> _get;
        private readonly Action<int> _set;

        public SliderOpacityDrawingParameterViewModel(Func<int> get, Action<int> set, int maxValue)
        {
            _get = get;
            _set = set;
            MaxValue = maxValue;
        }

        /// <summary>
        /// Exposed for the slider's range; the setter applies no range of its own.
        /// </summary>
        public int MaxValue { get; }

        public int Value
        {
            get => _get();
            set
            {
                if (value == _get())
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }
    }

    public interface IHeaderDrawingParameterViewModel
    {
        string Name { get; }
    }

    /// <summary>A caption over a group of settings.</summary>
    public sealed class HeaderDrawingParameterViewModel : IHeaderDrawingParameterViewModel
    {
        public HeaderDrawingParameterViewModel(string name) => Name = name;

        public string Name { get; }
    }

    /// <summary>One level of a drawing in its settings: shown or not, and where.</summary>
    public sealed class LevelDrawingParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Common.Domain.Drawings.Levels.IDrawingLevel _level;

        public LevelDrawingParameterViewModel(Common.Domain.Drawings.Levels.IDrawingLevel level)
        {
            _level = level;
            // An empty property name tells bindings that all properties changed, so IsDisplayed
            // and Percentage both refresh on any level update.
            level.LevelUpdated += _ => RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// The setters write straight to the level and raise nothing themselves. A refresh comes
        /// only through LevelUpdated.
        /// </summary>
        public bool IsDisplayed { get => _level.IsDisplayed; set => _level.IsDisplayed = value; }
        public double Percentage { get => _level.Percentage; set => _level.Percentage = value; }
    }

    /// <summary>A price of a drawing (a horizontal line's), editable unless the drawing is locked.</summary>
    public sealed class PriceParameterViewModel : NotifyPropertyChangedBase, IViewModelWithValidation
    {
        private readonly Func<decimal?> _get;
        private readonly Action<decimal?> _set;
        private readonly Func<bool> _editable;

        public PriceParameterViewModel(string name, Func<decimal?> get, Action<decimal?> set, int digits, Func<bool> editable)
        {
            Name = name;
            _get = get;
            _set = set;
            _editable = editable;
            MaxDigitsAfterDot = digits;
            // One unit in the last allowed digit: 5 digits give 10^-5 = 0.00001, and 0 digits give
            // 1. The value is computed as a double, then converted to decimal.
            StepSize = (decimal)Math.Pow(10, -digits);
        }

        public string Name { get; }
        public int? MaxDigitsAfterDot { get; }
        public decimal StepSize { get; }
        /// <summary>
        /// Evaluated on every read, so it follows the drawing's lock state at that moment.
        /// </summary>
        public bool Editable => _editable();
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public decimal? Value
        {
            get => _get();
            set
            {
                // While the input is null or not positive, the error entry holds the row's Name;
                // any positive input clears it. This runs before the equality check, so
                // re-entering the current price still clears an earlier error.
                Errors[nameof(Value)] = value is null or <= 0 ? Name : null;
                // Rejected input is not written. Typing 0 or clearing the field keeps the
                // drawing's old price while the error remains set.
                if (value is null or <= 0 || value == _get())
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>A distance in pips (a channel's width).</summary>
    public sealed class PipsParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<decimal> _get;
        private readonly Action<decimal> _set;

        public PipsParameterViewModel(string name, Func<decimal> get, Action<decimal> set, int? maxDigitsAfterDot, decimal minValue, decimal maxValue)
        {
            Name = name;
            _get = get;
            _set = set;
            MaxDigitsAfterDot = maxDigitsAfterDot;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public string Name { get; }
        public int? MaxDigitsAfterDot { get; }
        public decimal MinValue { get; }
        public decimal MaxValue { get; }

        public decimal Value
        {
            get => _get();
            set
            {
                // MinValue and MaxValue are only exposed; the setter writes any value that differs
                // from the current one.
                if (value == _get())
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>A point's time: its date and time of day, editable unless the drawing is locked.</summary>
    public sealed class DateTimeParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<DateTime> _get;
        private readonly Action<DateTime> _set;
        private readonly Func<bool> _editable;

        public DateTimeParameterViewModel(Func<DateTime> get, Action<DateTime> set, Func<bool> editable)
        {
            _get = get;
            _set = set;
            _editable = editable;
        }

        public bool Editable => _editable();

        public DateTime? Date
        {
            // The properties are nullable, but the getters never return null; both parts are split
            // from a single DateTime read through the getter.
            get => _get().Date;
            // Keeps the current time of day, so picking another day for a point at 14:30 gives the
            // new day at 14:30. A null pick is ignored.
            set { if (value.HasValue) Set(value.Value.Date + _get().TimeOfDay); }
        }

        public TimeSpan? TimeOfDay
        {
            get => _get().TimeOfDay;
            // Keeps the current date and adds the new time to its midnight. A TimeSpan of a day or
            // more therefore rolls into later days.
            set { if (value.HasValue) Set(_get().Date + value.Value); }
        }

        private void Set(DateTime value)
        {
            if (value == _get())
                return;
            _set(value);
            // Both parts are announced because each is read from the same DateTime that was just
            // written.
            RaisePropertyChanged(nameof(Date));
            RaisePropertyChanged(nameof(TimeOfDay));
        }
    }

    /// <summary>The magnet of a drawing, one button per kind.</summary>
    public sealed class MagnetTypeThreeButtonsParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<MagnetType> _get;

        public MagnetTypeThreeButtonsParameterViewModel(Func<MagnetType> get, Action<MagnetType> set)
        {
            _get = get;
            // A local function captures set, so no field is needed for it. It writes and announces
            // even when the chosen type is already current.
            void Select(MagnetType type)
            {
                set(type);
                RaisePropertyChanged(nameof(CurrentMagnetType));
            }
            SelectWeakMagnetCommand = new MobileCommand(() => Select(MagnetType.Weak));
            SelectStrongMagnetCommand = new MobileCommand(() => Select(MagnetType.Strong));
            SelectDisabledMagnetCommand = new MobileCommand(() => Select(MagnetType.Disabled));
        }

        public MagnetType CurrentMagnetType => _get();
        public IMobileCommand SelectWeakMagnetCommand { get; }
        public IMobileCommand SelectStrongMagnetCommand { get; }
        public IMobileCommand SelectDisabledMagnetCommand { get; }
    }

    /// <summary>The magnet of a drawing, picked from a list.</summary>
    public sealed class MagnetTypeSelectorParameterViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<MagnetType> _get;
        private readonly Action<MagnetType> _set;

        public MagnetTypeSelectorParameterViewModel(Func<MagnetType> get, Action<MagnetType> set)
        {
            _get = get;
            _set = set;
        }

        /// <summary>
        /// All MagnetType values as Enum.GetValues returns them, in one array per row.
        /// </summary>
        public IReadOnlyList<MagnetType> MagnetTypes { get; } = (MagnetType[])Enum.GetValues(typeof(MagnetType));

        /// <summary>
        /// Typed as object. Anything that is not a MagnetType, such as null, is ignored without a
        /// write or a notification.
        /// </summary>
        public object CurrentMagnetType
        {
            get => _get();
            set
            {
                if (value is not MagnetType type || type == _get())
                    return;
                _set(type);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>The text of a text drawing; it may not be empty.</summary>
    public sealed class TextParameterViewModel : NotifyPropertyChangedBase, IViewModelWithValidation
    {
        private readonly Func<string> _get;
        private readonly Action<string> _set;

        public TextParameterViewModel(Func<string> get, Action<string> set, int maxLength)
        {
            _get = get;
            _set = set;
            MaxLength = maxLength;
        }

        /// <summary>
        /// Only exposed; the setter does not check the text's length.
        /// </summary>
        public int MaxLength { get; }
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string Value
        {
            get => _get();
            set
            {
                // Empty or whitespace-only text sets the localized error and is not written, so "
                // " keeps the old text. Any other input clears the error first, even when it
                // equals the current text.
                Errors[nameof(Value)] = string.IsNullOrWhiteSpace(value) ? Mobile.LocalizedStrings.MobileStrings.TextAsSubject : null;
                if (string.IsNullOrWhiteSpace(value) || value == _get())
                    return;
                _set(value);
                RaisePropertyChanged();
            }
        }
    }
}
