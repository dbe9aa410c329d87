using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// The typed binding set behind <see cref="IBindingSet"/>: a bindable casts the set it is given
    /// back to this to declare its bindings.
    /// </summary>
    public class BindingSetWrapper<TView, TViewModel> : IBindingSet
        where TView : class, IMvxBindingContextOwner
    {
        public BindingSetWrapper(TView view)
        {
            BindingSet = new BindingDescriptionSet<TView, TViewModel>(view);
        }

        public BindingDescriptionSet<TView, TViewModel> BindingSet { get; }

        public void Apply()
        {
            BindingSet.Apply();
        }
    }
}
