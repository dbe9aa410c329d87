using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Makes the binding set a bindable view fills: a <see cref="BindingSetWrapper{TView,TViewModel}"/>
    /// over the view's binding context.
    /// </summary>
    public class BindingSetFactory : IBindingSetFactory
    {
        public IBindingSet Create<TView, TViewModel>(TView view) where TView : class, IMvxBindingContextOwner
        {
            return new BindingSetWrapper<TView, TViewModel>(view);
        }
    }
}
