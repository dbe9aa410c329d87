/*
 * Creates a BindingBehavior for a view, passing each one the shared binding set factory; because
 * the behavior binds in its constructor, calling Create binds the view at once.
 */
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public class BindingBehaviorFactory : IBindingBehaviorFactory
    {
        private readonly IBindingSetFactory _bindingSetFactory;

        public BindingBehaviorFactory(IBindingSetFactory bindingSetFactory)
        {
            _bindingSetFactory = bindingSetFactory;
        }

        public IBindingBehavior Create<TView, TViewModel>(TView view) where TView : class, IBindable<TViewModel>, IMvxBindingContextOwner
        {
            return new BindingBehavior<TView, TViewModel>(view, _bindingSetFactory);
        }
    }
}
