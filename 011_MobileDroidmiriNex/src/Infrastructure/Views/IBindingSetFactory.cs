/*
 * Makes the binding set into which a view declares its bindings for TViewModel.
 */
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public interface IBindingSetFactory
    {
        IBindingSet Create<TView, TViewModel>(TView view) where TView : class, IMvxBindingContextOwner;
    }
}
