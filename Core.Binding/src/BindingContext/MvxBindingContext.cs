/*
 * Holds a data context and the consumers registered with it. Setting a different context passes it
 * to every consumer and then raises DataContextChanged. Registering a consumer hands it the
 * current context at once. ClearAllBindings empties the list and disposes the consumers, and
 * Dispose calls it.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;

namespace Core.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext, IDataContextConsumer
    {
        private readonly List<IDataContextConsumer> _bindings = new List<IDataContextConsumer>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                // Reference equality: the same instance neither pushes nor raises, while a
                // different instance that is Equals-equal still does both.
                if (ReferenceEquals(_dataContext, value))
                {
                    return;
                }

                _dataContext = value;
                // A snapshot, so a consumer that registers or clears bindings while receiving the
                // context cannot break the loop.
                ApplyDataContext(value, _bindings.ToArray());
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void RegisterBinding(IDataContextConsumer binding)
        {
            _bindings.Add(binding);
            // A binding registered late still sees the current context, even when that context is
            // null.
            binding.DataContext = _dataContext;
        }

        /// <summary>
        /// Passes a new data context to the bindings.
        /// </summary>
        protected virtual void ApplyDataContext(object dataContext, IReadOnlyList<IDataContextConsumer> bindings)
        {
            foreach (var binding in bindings)
            {
                binding.DataContext = dataContext;
            }
        }

        public void ClearAllBindings()
        {
            // The list is emptied before disposing, so registrations made during disposal survive,
            // and consumers that are not IDisposable are simply dropped.
            var bindings = _bindings.ToArray();
            _bindings.Clear();
            foreach (var binding in bindings)
            {
                (binding as IDisposable)?.Dispose();
            }
        }

        public void Dispose()
        {
            // No GC.SuppressFinalize: subclasses (the Android context) pair work with their finalizer.
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Only explicit disposal clears the bindings; finalizer-time cleanup is left to
                // subclasses.
                ClearAllBindings();
            }
        }
    }
}
