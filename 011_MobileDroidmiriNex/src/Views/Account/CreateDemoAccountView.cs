/*
 * Full-screen fragment for the demo account screen. It inflates its layout and gives the embedded
 * form view the screen view model's FormViewModel as its data context. The form stays hidden until
 * IsInitialized turns true.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.CreateAccount.Demo;
using Core.Binding.BindingContext;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CreateDemoAccountView : BaseFullScreenFragment<ICreateDemoAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_demo_account;

        /// <summary>
        /// The form view is looked up again on every access.
        /// </summary>
        private CreateDemoAccountFormView Form => FindViewById<CreateDemoAccountFormView>(Resource.Id.create_demo_account_form);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICreateDemoAccountViewModel>, ICreateDemoAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(Form, vm => vm.FormViewModel)
                .BindVisibility(Form, vm => vm.IsInitialized);
        }
    }
}
