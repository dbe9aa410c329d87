/*
 * Holds a size in lots, a list of quick picks built from the lot constraints, and the validation
 * of the size. Each value or constraint change runs Validate. Validate sets Error, mirrors it into
 * Errors, announces IsValid and fires Changed for listeners such as the owning size view model.
 * With null constraints, only positivity is checked and the quick-pick list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// The size typed or picked, in lots, checked against the symbol's lot constraints (minimum,
    /// maximum and step); Error holds why a value cannot be sent.
    /// </summary>
    public sealed class SizeValuesViewModel : NotifyPropertyChangedBase, IViewModelWithValidation
    {
        /// <summary>
        /// Quick picks are these multiples of the minimum; a minimum of 0.01 gives 0.01, 0.02, 0.05
        /// and 0.1.
        /// </summary>
        private static readonly decimal[] PredefinedMultiples = { 1, 2, 5, 10 };

        private readonly ValueViewModel<IReadOnlyList<SizeControlItem>> _predefinedValues = new ValueViewModel<IReadOnlyList<SizeControlItem>>();
        private ISizeConstraints _constraints;
        private decimal _value;
        private string _error;

        public decimal Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                    Validate();
            }
        }

        public IValueViewModel<IReadOnlyList<SizeControlItem>> PredefinedValues => _predefinedValues;

        public string Label => "lots";

        public string Error
        {
            get => _error;
            private set => SetProperty(ref _error, value);
        }

        public bool IsValid => _error == null;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public event Action Changed;

        /// <summary>Takes the constraints of the order's symbol; the value starts at the minimum.</summary>
        public void SetConstraints(ISizeConstraints constraints)
        {
            _constraints = constraints;
            // Each item is flagged when it exceeds Max, and a Max of 0 means no upper limit. For
            // example, with minimum 1 and maximum 4, the picks 5 and 10 are flagged.
            _predefinedValues.Value = constraints == null ? Array.Empty<SizeControlItem>()
                : PredefinedMultiples.Select(m => m * constraints.Min).Select(v => new SizeControlItem(v, constraints.Max > 0 && v > constraints.Max)).ToList();
            // The value is raised to the minimum only when it is zero or below the minimum. A
            // value above Max is kept and reported by Validate. The field is written directly, so
            // the next line announces it.
            if (constraints != null && (_value == 0 || _value < constraints.Min))
                _value = constraints.Min;
            RaisePropertyChanged(nameof(Value));
            Validate();
        }

        private void Validate()
        {
            var c = _constraints;
            // The checks run in order and the first failing rule sets the message.
            if (_value <= 0)
                Error = "Size must be greater than zero";
            else if (c != null && _value < c.Min)
                Error = $"Minimum size is {c.Min}";
            else if (c != null && c.Max > 0 && _value > c.Max)
                Error = $"Maximum size is {c.Max}";
            else if (c != null && c.Step > 0 && (_value - c.Min) % c.Step != 0)
                Error = $"Size step is {c.Step}";
            else
                Error = null;
            Errors[nameof(Value)] = Error;
            RaisePropertyChanged(nameof(IsValid));
            // Fires on every validation, even when Error did not change.
            Changed?.Invoke();
        }
    }
}
