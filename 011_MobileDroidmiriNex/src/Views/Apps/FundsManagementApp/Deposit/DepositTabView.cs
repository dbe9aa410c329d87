/*
 * Deposit tab that hosts both a live and a demo deposit view, hands each its own child view model,
 * and shows the one that matches the account's environment.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Deposit
{
    public class DepositTabView : TabFragment<IDepositTabViewModel>
    {
        private FundsManagementLiveView DepositLiveView
            => FindViewById<FundsManagementLiveView>(Resource.Id.fundsmanagement_deposit_live_view);

        private DepositDemoView DepositDemoView =>
            FindViewById<DepositDemoView>(Resource.Id.fundsmanagement_deposit_demo_layout);

        protected override int LayoutId => Resource.Layout.fundsmanagement_deposit_tab_view;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IDepositTabViewModel>, IDepositTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Data contexts are bound separately from visibility, so the hidden view still
            // receives its view model.
            bindingSet.BindDataContext(DepositLiveView, vm => vm.DepositLiveViewModel)
                .BindDataContext(DepositDemoView, vm => vm.DepositDemoViewModel);
            // Each view is visible only when EnvironmentType equals its own value, so at most one
            // shows at a time; any other environment value hides both.
            bindingSet.BindVisibility(DepositLiveView, vm => vm.EnvironmentType, t => t == EnvironmentType.Live)
                .BindVisibility(DepositDemoView, vm => vm.EnvironmentType, t => t == EnvironmentType.Demo);
        }
    }
}
