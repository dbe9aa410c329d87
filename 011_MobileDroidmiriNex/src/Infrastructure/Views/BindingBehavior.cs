/*
 * Ties a bindable view to its binding context in a fixed order: the constructor runs Prebind,
 * creates the declared bindings and only then subscribes to data context changes. A later data
 * context change reruns only Prebind; the bindings are rebuilt only through InvalidateBindings.
 * Dispose runs once, unsubscribing and clearing the bindings.
 */
using System;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Binds a bindable to its binding context's data context: Prebind with the view model first
    /// (again for each new view model unless Prebind answered <see cref="BindMode.OneTime"/>), then
    /// the bindings the bindable declares, which follow the data context until disposed.
    /// </summary>
    internal sealed class BindingBehavior<TView, TViewModel> : IBindingBehavior
        where TView : class, IBindable<TViewModel>, IMvxBindingContextOwner
    {
        private readonly TView _view;
        private readonly IBindingSetFactory _bindingSetFactory;
        private readonly IMvxBindingContext _bindingContext;
        private bool _isPrebound;
        private BindMode _bindMode;
        private bool _isDisposed;

        public BindingBehavior(TView view, IBindingSetFactory bindingSetFactory)
        {
            _view = view;
            _bindingSetFactory = bindingSetFactory;
            _bindingContext = view.BindingContext;

            Prebind();
            CreateBindings();
            // Subscribing last means a data context change during Prebind or CreateBindings raises
            // no extra Prebind.
            _bindingContext.DataContextChanged += OnDataContextChanged;
        }

        public void InvalidateBindings()
        {
            if (_isDisposed)
            {
                return;
            }

            // Existing bindings are cleared first so that recreating them does not leave two
            // bindings on the same target.
            _bindingContext.ClearAllBindings();
            CreateBindings();
        }

        private void CreateBindings()
        {
            // A new set is made on each call; the view fills it, and Apply registers its bindings
            // on the binding context.
            var bindingSet = _bindingSetFactory.Create<TView, TViewModel>(_view);
            _view.CreateBindings(bindingSet);
            bindingSet.Apply();
        }

        private void Prebind()
        {
            // Skipped when the data context is not a TViewModel, null included; any answer other
            // than DataContextChanged stops later calls for good.
            if (_bindingContext.DataContext is TViewModel viewModel && (!_isPrebound || _bindMode == BindMode.DataContextChanged))
            {
                _bindMode = _view.Prebind(viewModel);
                _isPrebound = true;
            }
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            Prebind();
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            // The flag is set first, so InvalidateBindings called after disposal does nothing.
            _isDisposed = true;
            _bindingContext.DataContextChanged -= OnDataContextChanged;
            _bindingContext.ClearAllBindings();
        }
    }
}
