/*
 * Shows one email alert row: a title and a switch that turns email notifications on or off for
 * that setting. Generic over any EmailStatementSettingViewModel, so derived view models can reuse
 * the row.
 */
using Android.Widget;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings.Alerts;


namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    internal class EmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
        where TViewModel : EmailStatementSettingViewModel
    {
        public EmailAlertItemViewHolder(Android.Views.View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The switch is bound twice. Its checked state follows IsEmailNotificationsEnabled,
            // and BindOneWay writes IsEnabled into the switch's Enabled property on every value
            // change. When a setting cannot be changed, the switch still shows its state but is
            // greyed out.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindChecked(EmailEnabledSwitch, vm => vm.IsEmailNotificationsEnabled)
                .BindOneWay(EmailEnabledSwitch, (switchView, value) => switchView.Enabled = value, vm => vm.IsEnabled);
        }

        #region Views

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private SwitchMaterial EmailEnabledSwitch => FindViewById<SwitchMaterial>(Resource.Id.EmailEnabledSwitch);

        #endregion
    }
}
