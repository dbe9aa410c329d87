using System;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Shows a domain value source to the views: Value reads the source, and its Invalidated
    /// event is passed on as a change of Value. Dispose stops listening, and disposes the source too
    /// when the caller hands its ownership over (disposesSource).
    /// </summary>
    public class ValueSourceViewModel<T> : NotifyPropertyChangedBase, IValueViewModel<T>, IDisposable
    {
        private readonly IValueSource<T> _source;
        private readonly bool _disposesSource;

        public ValueSourceViewModel(IValueSource<T> source, bool disposesSource = false)
        {
            _source = source;
            _disposesSource = disposesSource;
            _source.Invalidated += OnInvalidated;
        }

        public T Value => _source.Value;

        private void OnInvalidated() => RaisePropertyChanged(nameof(Value));

        public void Dispose()
        {
            _source.Invalidated -= OnInvalidated;
            if (_disposesSource)
                (_source as IDisposable)?.Dispose();
        }
    }
}
