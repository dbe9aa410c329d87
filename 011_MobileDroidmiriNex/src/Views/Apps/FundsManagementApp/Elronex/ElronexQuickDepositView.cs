/*
 * Full-screen fragment with a single quick-deposit button whose click, enabled state and caption
 * all come from the ElronexQuickDepositViewModel.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Elronex
{
    public class ElronexQuickDepositView : BaseFullScreenFragment<ElronexQuickDepositViewModel>
    {
        protected override int LayoutId => Resource.Layout.fundsmanagement_account_quick_deposit_view;

        private Button QuickDepositButton => FindViewById<Button>(Resource.Id.fundsmanagement_quick_deposit_button);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ElronexQuickDepositViewModel>, ElronexQuickDepositViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Command drives both the click and the button's enabled state, and Title supplies the
            // caption, so nothing in this class sets the button text directly.
            bindingSet.BindClickAndEnability(QuickDepositButton, model => model.Command)
                .BindText(QuickDepositButton, model => model.Title);
        }
    }
}
