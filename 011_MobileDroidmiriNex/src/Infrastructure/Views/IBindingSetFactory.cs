using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public interface IBindingSetFactory
    {
        IBindingSet Create<TView, TViewModel>(TView view) where TView : class, IMvxBindingContextOwner;
    }
}
