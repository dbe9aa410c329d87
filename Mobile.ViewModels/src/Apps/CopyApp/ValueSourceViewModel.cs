using System;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>
    /// A value the copy views bind as <c>vm.XxxViewModel.Value</c>.
    /// </summary>
    public interface IValueViewModel<out T>
    {
        T Value { get; }
    }

    /// <summary>
    /// Shows a domain value source: Value is read from the source and PropertyChanged is raised
    /// each time the source is invalidated.
    /// </summary>
    public sealed class ValueSourceViewModel<T> : NotifyPropertyChangedBase, IValueViewModel<T>, IDisposable
    {
        private readonly IValueSource<T> _valueSource;

        public ValueSourceViewModel(IValueSource<T> valueSource)
        {
            _valueSource = valueSource;
            _valueSource.Invalidated += OnInvalidated;
        }

        public T Value => _valueSource.Value;

        private void OnInvalidated() => RaisePropertyChanged(nameof(Value));

        public void Dispose()
        {
            _valueSource.Invalidated -= OnInvalidated;
            (_valueSource as IDisposable)?.Dispose();
        }
    }

    /// <summary>A value set by its owner view model.</summary>
    public sealed class ValueViewModel<T> : NotifyPropertyChangedBase, IValueViewModel<T>
    {
        private T _value;

        public ValueViewModel(T value = default)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
