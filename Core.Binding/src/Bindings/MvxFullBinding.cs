using System;
using System.Linq;
using Core.Binding.Bindings.Source;
using Core.Binding.Bindings.Target;
using Core.Binding.Combiners;
using Core.Binding.Converters;
using Core.Binding.Core;
using Core.Binding.IoC;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// One live binding: follows the data context through its source paths, converts and writes to
    /// the target binding on the UI thread, and for two-way modes writes the view's changes back.
    /// </summary>
    internal sealed class MvxFullBinding : IDataContextConsumer, IDisposable
    {
        private readonly IMvxTargetBinding _targetBinding;
        private readonly MvxSourcePathObserver[] _sources;
        private readonly ValueCombiner _combiner;
        private readonly IValueConverter _converter;
        private readonly object _converterParameter;
        private readonly bool _hasFallback;
        private readonly object _fallback;
        private readonly BindingMode _mode;
        private object _dataContext;

        public MvxFullBinding(IMvxTargetBinding targetBinding, Func<Action, MvxSourcePathObserver[]> createSources, ValueCombiner combiner,
            IValueConverter converter, object converterParameter, bool hasFallback, object fallback, BindingMode mode)
        {
            _targetBinding = targetBinding;
            _combiner = combiner;
            _converter = converter;
            _converterParameter = converterParameter;
            _hasFallback = hasFallback;
            _fallback = fallback;
            _mode = mode != BindingMode.Default ? mode
                : targetBinding.DefaultMode != BindingMode.Default ? targetBinding.DefaultMode : BindingMode.TwoWay;
            _sources = createSources(OnSourceChanged);

            if (_mode == BindingMode.TwoWay || _mode == BindingMode.OneWayToSource)
            {
                _targetBinding.ValueChanged += OnTargetValueChanged;
                _targetBinding.SubscribeToEvents();
            }
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                // No data context (a list row taken off the screen, kept to come back, or a row holder bound before its row is
                // set) leaves the target as it shows: the views' setters read the values they are given, as a drop-down's text
                // does its selected item.
                _dataContext = value;
                foreach (var source in _sources)
                {
                    source.SetSource(value);
                }

                if (_mode != BindingMode.OneWayToSource && value != null)
                {
                    UpdateTarget();
                }
            }
        }

        private void OnSourceChanged()
        {
            if (_mode == BindingMode.OneWay || _mode == BindingMode.TwoWay)
            {
                UpdateTarget();
            }
        }

        private void UpdateTarget()
        {
            // A combination has nothing to combine while the data context is cleared (a list row taken off the screen):
            // the target keeps what it shows, as the views' combining actions read every part.
            if (_combiner != null && _dataContext == null)
                return;
            var value = GetTargetValue();
            if (Mvx.TryResolve<IMvxMainThreadDispatcher>(out var dispatcher))
            {
                dispatcher.RequestMainThreadAction(() => _targetBinding.SetValue(value));
            }
            else
            {
                _targetBinding.SetValue(value);
            }
        }

        private object GetTargetValue()
        {
            object value;
            if (_combiner != null)
            {
                var values = _sources.Select(s => s.GetValue()).ToArray();
                value = values.Contains(BindingConstant.UnsetValue) ? BindingConstant.UnsetValue : _combiner.Combine(values);
            }
            else
            {
                value = _sources[0].GetValue();
            }

            if (value != BindingConstant.UnsetValue && _converter != null)
            {
                value = _converter.Convert(value, _converterParameter);
            }

            if (value == BindingConstant.UnsetValue)
            {
                value = _hasFallback ? _fallback : null;
            }
            return value;
        }

        private void OnTargetValueChanged(object value)
        {
            // A combined value has no single source member to write to.
            if (_combiner != null || _dataContext == null)
            {
                return;
            }

            if (_converter != null)
            {
                value = _converter.ConvertBack(value, _converterParameter);
            }

            if (value != BindingConstant.UnsetValue)
            {
                _sources[0].SetValue(value);
            }
        }

        public void Dispose()
        {
            _targetBinding.ValueChanged -= OnTargetValueChanged;
            foreach (var source in _sources)
            {
                source.Dispose();
            }
            _targetBinding.Dispose();
        }
    }
}
