using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public interface IBindingBehaviorFactory
    {
        IBindingBehavior Create<TView, TViewModel>(TView view) where TView : class, IBindable<TViewModel>, IMvxBindingContextOwner;
    }
}
