using Core.Binding.BindingContext;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.MvxConfiguration.Fragments
{
    /// <summary>
    /// A dialog fragment: a back stack view (navigation shows it for its back stack item) that owns
    /// the binding context its view is bound through.
    /// </summary>
    public interface IDialogFragment : IBackStackView, IMvxBindingContextOwner
    {
    }
}
