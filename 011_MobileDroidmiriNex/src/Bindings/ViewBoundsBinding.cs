/*
 * Copies a view's bounds into a bounds view model. The model bound once through the one-time
 * binding gets the current bounds immediately and again on every BoundsChanged event from the
 * view. BoundsChanged events that arrive before a model is bound are ignored.
 */
using Core.Binding.Bindings;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ViewBoundsBinding : MvxAndroidTargetBinding<IViewWithBounds, IBoundsViewModel>
    {
        private readonly IViewWithBounds _view;
        private IBoundsViewModel _boundsViewModel;

        public ViewBoundsBinding(IViewWithBounds view)
            : base(view)
        {
            _view = view;
            _view.BoundsChanged += OnBoundsChanged;
        }

        public override BindingMode DefaultMode => BindingMode.OneTime;

        protected override void SetValueImpl(IViewWithBounds target, IBoundsViewModel value)
        {
            _boundsViewModel = value;
            // Calling the handler directly hands over bounds the view already had before the model
            // arrived.
            OnBoundsChanged();
        }

        private void OnBoundsChanged()
        {
            if (_boundsViewModel != null)
            {
                _boundsViewModel.Bounds = _view.Bounds;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            _view.BoundsChanged -= OnBoundsChanged;
            base.Dispose(isDisposing);
        }
    }
}
