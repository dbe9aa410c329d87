/*
 * Withdrawal tab holding a live and a demo withdrawal view; it gives each its own child view model
 * and shows only the one matching the environment.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Withdrawal
{
    public class WithdrawalTabView : TabFragment<IWithdrawalTabViewModel>
    {
        private FundsManagementLiveView WithdrawalLiveView
            => FindViewById<FundsManagementLiveView>(Resource.Id.fundsmanagement_withdrawal_live_view);

        private WithdrawalDemoView WithdrawalDemoView =>
            FindViewById<WithdrawalDemoView>(Resource.Id.fundsmanagement_withdrawal_demo_layout);

        protected override int LayoutId => Resource.Layout.fundsmanagement_withdrawal_tab_view;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IWithdrawalTabViewModel>, IWithdrawalTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Both data contexts are bound unconditionally, so the hidden view keeps its view
            // model.
            bindingSet.BindDataContext(WithdrawalLiveView, vm => vm.WithdrawalLiveViewModel)
                .BindDataContext(WithdrawalDemoView, vm => vm.WithdrawalDemoViewModel);
            // Live shows only the live view and Demo only the demo view; an EnvironmentType
            // matching neither leaves both hidden.
            bindingSet.BindVisibility(WithdrawalLiveView, vm => vm.EnvironmentType, t => t == EnvironmentType.Live)
                .BindVisibility(WithdrawalDemoView, vm => vm.EnvironmentType, t => t == EnvironmentType.Demo);
        }
    }
}
