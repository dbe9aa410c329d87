/*
 * Builds the alerts settings tab of the settings screen: device push options (sound, vibration), a
 * trade-account picker, two alert lists (generic and margin call), an email confirmation block and
 * a notice shown when the tab cannot be edited. CreateBindings ties these views to the tab view
 * model, OnLayoutCreated gives the combo box and both lists the templates they use to create rows,
 * and Localize fills in the static captions. Every view property calls FindViewById on each
 * access, so the fragment holds no view references of its own.
 */
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Settings.Alerts;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using System.Linq.Expressions;


namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    public class AlertsSettingsTabView : TabFragment<IDroidAlertsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.AlertsSettingsTabView;

        /// <summary>
        /// Most bindings read through CurrentTradeAccountNotificationsSettings, so choosing another
        /// account in the combo box moves the alert lists and the margin-call title to that
        /// account's settings. The device switches read DeviceCloudNotificationsSettings instead
        /// and do not depend on the chosen account.
        /// </summary>
        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IDroidAlertsSettingsTabViewModel>, IDroidAlertsSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The accounts combo box takes both its item list and its current selection from the
            // same TradeAccountsViewModel.
            bindingSet.BindComboBoxWithMultipleLayouts(TradeAccountsComboBox,
                    vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.Accounts,
                    vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.CurrentAccount)
                .BindChecked(SoundDeviceSettingSwitch, vm => vm.DeviceCloudNotificationsSettings.IsSoundEnabled)
                .BindChecked(VibrationDeviceSettingSwitch, vm => vm.DeviceCloudNotificationsSettings.IsVibrationEnabled)
                .BindItemsSource(GenericAlertsSettingsRecyclerView, vm => vm.CurrentTradeAccountNotificationsSettings.Alerts)
                .BindItemsSource(MarginCallSettingsRecyclerView, vm => vm.CurrentTradeAccountNotificationsSettings.MarginCallAlerts)
                .BindVisibility(DeviceSettingsView, vm => vm.DeviceCloudNotificationsSettings.IsVisible)
                .BindDataContext(EmailConfirmationView, vm => vm.EmailConfirmationViewModel)
                .BindVisibility(MarginCallsTitleTextView, vm => vm.CurrentTradeAccountNotificationsSettings.ShowMarginCallsTitle)
                .BindInvertedVisibility(CantEditNotification, vm => vm.IsEnabled)
                .BindText(CantEditNotificationText, vm => vm.TabInfoMessage)
                .BindVisibility(EmailConfirmationView, vm => vm.ShowEmailConfirmationBlock);
        }

        /// <summary>
        /// Configures how rows are built in the combo box and both recycler views. This does not
        /// depend on view model data.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            TradeAccountsComboBox.ItemTemplateSelector = new AlertSettingsLinkedAccountsSelectorTemplateSelector();

            // Both lists use the same header holder type, but each list gets its own
            // AlertItemTemplateSelector instance.
            GenericAlertsSettingsRecyclerView.SetHeaderViewHolderCreator((itemView,context) => new AlertsHeaderRecyclerViewHolder(itemView, context));
            GenericAlertsSettingsRecyclerView.SetItemTemplateSelector(new AlertItemTemplateSelector());

            MarginCallSettingsRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new AlertsHeaderRecyclerViewHolder(itemView, context));
            MarginCallSettingsRecyclerView.SetItemTemplateSelector(new AlertItemTemplateSelector());
        }

        /// <summary>
        /// These captions are set once from MobileStrings and are not bound, so they change only
        /// when Localize runs again.
        /// </summary>
        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);
            DeviceNotificationSettingsTitleTextView.Text = MobileStrings.AlertsSettingsTabView_PushNotifications;
            SoundDeviceSettingSwitch.Text = MobileStrings.AlertsSettingsTabView_Sound;
            VibrationDeviceSettingSwitch.Text = MobileStrings.AlertsSettingsTabView_Vibration;
            AccountSettingsTitleTextView.Text = MobileStrings.AlertsSettingsTabView_AccountsNotifications;
            MarginCallsTitleTextView.Text = MobileStrings.AlertsSettingsTabView_MarginCalls;
        }



        #region Views

        /// <summary>
        /// Every property below is expression-bodied, so each read performs a fresh FindViewById
        /// lookup.
        /// </summary>
        private TextView DeviceNotificationSettingsTitleTextView => FindViewById<TextView>(Resource.Id.DeviceNotificationSettingsTitleTextView);
        private Switch SoundDeviceSettingSwitch => FindViewById<Switch>(Resource.Id.SoundDeviceSettingSwitch);
        private Switch VibrationDeviceSettingSwitch => FindViewById<Switch>(Resource.Id.VibrationDeviceSettingSwitch);

        private TextView AccountSettingsTitleTextView => FindViewById<TextView>(Resource.Id.AccountSettingsTitleTextView);
        private ComboBoxWithMultipleLayouts TradeAccountsComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.TradeAccountsComboBox);
        private DecoratedRecyclerView GenericAlertsSettingsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.GenericAlertsSettingsRecyclerView);

        private TextView MarginCallsTitleTextView => FindViewById<TextView>(Resource.Id.MarginCallsTitleTextView);
        private DecoratedRecyclerView MarginCallSettingsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.MarginCallSettingsRecyclerView);

        private LinearLayout DeviceSettingsView => FindViewById<LinearLayout>(Resource.Id.DeviceSettingsView);
        private EmailConfirmationView EmailConfirmationView => FindViewById<EmailConfirmationView>(Resource.Id.EmailConfirmationView);
        private ConstraintLayout CantEditNotification => FindViewById<ConstraintLayout>(Resource.Id.CantEditNotification);
        private TextView CantEditNotificationText => FindViewById<TextView>(Resource.Id.CantEditNotificationText);

        #endregion
    }
}
