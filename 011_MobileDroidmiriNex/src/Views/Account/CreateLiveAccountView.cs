/*
 * Full-screen fragment for the live account screen. It inflates its layout and gives the embedded
 * form view the screen view model's FormViewModel as its data context. The form stays hidden until
 * IsInitialized turns true.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.CreateAccount.Live;
using Core.Binding.BindingContext;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CreateLiveAccountView : BaseFullScreenFragment<ICreateLiveAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_live_account;

        /// <summary>
        /// The form view is looked up again on every access.
        /// </summary>
        private CreateLiveAccountFormView Form => FindViewById<CreateLiveAccountFormView>(Resource.Id.create_live_account_form);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICreateLiveAccountViewModel>, ICreateLiveAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(Form, vm => vm.FormViewModel)
                .BindVisibility(Form, vm => vm.IsInitialized);
        }
    }
}
