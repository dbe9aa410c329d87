/*
 * Binds one linked trading account view model to a list header row: the title text, a live or
 * trial avatar, a swap-free icon, and a broker logo that gets its own view model and visibility.
 */
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Accounts.Selector;
using cTrader = Mobile.Droid.miriNex;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class AlertsSettingsLinkedAccountHeaderView : BaseListItemView<AlertsSettingsLinkedAccountHeaderView, ILinkedAccountViewModel>
    {
        public AlertsSettingsLinkedAccountHeaderView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, Android.Views.ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }


        protected override void CreateBindings(BindingDescriptionSet<AlertsSettingsLinkedAccountHeaderView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // IsLive true picks ic_profile_avatar_live and false picks ic_profile_avatar_trial.
            // The logo's data context is the child BrokerLogoViewModel, and its visibility reads
            // the nested BrokerLogoViewModel.IsVisible path from the row's view model.
            bindingSet.BindText(LinkedTraderAccountLogin, vm => vm.Title)
                .BindDrawableId(AccountIconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.ic_profile_avatar_live : Resource.Drawable.ic_profile_avatar_trial)
                .BindVisibility(SwapIcon, model => model.IsSwapFree)
                .BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
                .BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible);
        }

        /// <summary>
        /// Each accessor calls FindViewById on Content every time it is read, so no view reference
        /// is cached.
        /// </summary>
        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(cTrader.Resource.Id.AccountIconImageView);

        private Android.Widget.TextView LinkedTraderAccountLogin => Content.FindViewById<Android.Widget.TextView>(cTrader.Resource.Id.LinkedTraderAccountLogin);

        private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(cTrader.Resource.Id.BrokerLogoView);

        private Android.Views.View SwapIcon => Content.FindViewById(cTrader.Resource.Id.linkedTraderAccountSwapIconImageView);
    }
}
