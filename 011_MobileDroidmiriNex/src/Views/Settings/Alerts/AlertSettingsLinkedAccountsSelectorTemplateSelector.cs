/*
 * Shows the selected linked account in the alert settings account selector. It replaces the base
 * selector's selected-item view with an AlertsSettingsLinkedAccountHeaderView built on the
 * AlertsSettingsLinkedAccountListItemView layout.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;

using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    public class AlertSettingsLinkedAccountsSelectorTemplateSelector : LinkedAccountsSelectorTemplateSelector
    {
        public override BaseListItemView CreateSelectedItem(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent)
        {
            // Any other context type is rejected, with its type name as the message. A null
            // context reaches dataContext.GetType() and throws a NullReferenceException.
            if (!(dataContext is ILinkedAccountViewModel linkedAccountViewModel))
            {
                throw new ArgumentException(dataContext.GetType().ToString());
            }

            var alertsSettingsLinkedAccountHeaderView = new AlertsSettingsLinkedAccountHeaderView(
                layoutInflaterHolder,
                dataContext,
                parent,
                Resource.Layout.AlertsSettingsLinkedAccountListItemView);

            alertsSettingsLinkedAccountHeaderView.Initialize();

            return alertsSettingsLinkedAccountHeaderView;
        }
    }
}
