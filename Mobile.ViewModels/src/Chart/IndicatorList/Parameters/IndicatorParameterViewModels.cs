/*
 * Parameter view models that choose one value from a fixed list. A generic base holds the value,
 * the choices and a Changed event. The two subclasses supply either the moving-average types or
 * the price sources, and expose the choices under their own names.
 */
using System;
using System.Collections.Generic;
using Mobile.Indicators.Internals;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    /// <summary>A choice among a fixed list (a moving average's type, a price source).</summary>
    public abstract class ChoiceParameterViewModel<T> : NotifyPropertyChangedBase
    {
        private T _value;

        protected ChoiceParameterViewModel(string friendlyName, IReadOnlyList<T> choices, T value)
        {
            FriendlyName = friendlyName;
            Choices = choices;
            _value = value;
        }

        public string FriendlyName { get; }

        /// <summary>
        /// Protected so that subclasses can publish it under a specific name; the set accessor of
        /// Value does not check values against it.
        /// </summary>
        protected IReadOnlyList<T> Choices { get; }

        public event Action Changed;

        public T Value
        {
            get => _value;
            set
            {
                // Changed fires only when SetProperty reports a real change, so assigning the
                // current value raises nothing.
                if (SetProperty(ref _value, value))
                    Changed?.Invoke();
            }
        }
    }

    /// <summary>The kind of moving average an indicator uses.</summary>
    public sealed class MovingAverageParameterViewModel : ChoiceParameterViewModel<MovingAverageType>
    {
        public MovingAverageParameterViewModel(string friendlyName, MovingAverageType value)
            : base(friendlyName, (MovingAverageType[])Enum.GetValues(typeof(MovingAverageType)), value)
        {
        }

        public IReadOnlyList<MovingAverageType> MovingAverageTypes => Choices;
    }

    /// <summary>The price (close, open...) an indicator is computed from.</summary>
    public sealed class SourceParameterViewModel : ChoiceParameterViewModel<string>
    {
        public SourceParameterViewModel(string friendlyName, IReadOnlyList<string> sources, string value)
            : base(friendlyName, sources, value)
        {
        }

        public IReadOnlyList<string> Sources => Choices;
    }
}
