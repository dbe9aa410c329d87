/*
 * Chooses how each alert settings list item is displayed. GetItemKind sorts an item into an
 * AlertTypeKind by the interface it implements. The two overridden maps then give, for that kind,
 * a layout id and a factory for the matching view holder. All three kinds share the
 * AlertSettingItemView layout and differ only in the view holder class and the view model type it
 * is built for.
 */
using System;
using System.Collections.Generic;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    public class AlertItemTemplateSelector : TemplateSelectorBase<AlertTypeKind>
    {
        #region Constants and Fields

        /// <summary>
        /// Every kind maps to the same layout, so the kinds look different only because of the view
        /// holders created below.
        /// </summary>
        protected override Dictionary<AlertTypeKind, int> ViewKindToLayoutIdDictionary { get; } =
            new Dictionary<AlertTypeKind, int>
            {
                {AlertTypeKind.EmailOnly, Resource.Layout.AlertSettingItemView},
                {AlertTypeKind.PushAndEmail, Resource.Layout.AlertSettingItemView},
                {AlertTypeKind.MarginCall, Resource.Layout.AlertSettingItemView}
            };

        protected override Dictionary<AlertTypeKind, ViewHolderFactory> ViewKindToViewHolderFactoryDictionary { get; } =
            new Dictionary<AlertTypeKind, ViewHolderFactory>
            {
                {
                    AlertTypeKind.EmailOnly,
                    (view, context) => new EmailAlertItemViewHolder<Droid.ViewModels.Settings.Alerts.EmailStatementSettingViewModel>(view, context)
                },
                {
                    AlertTypeKind.PushAndEmail,
                    (view, context) => new PushAndEmailAlertItemViewHolder<Droid.ViewModels.Settings.Alerts.EmailAlertViewModel>(view, context)
                },
                {
                    AlertTypeKind.MarginCall,
                    (view, context) => new MarginCallAlertItemViewHolder<Droid.ViewModels.Settings.Alerts.MarginCallEmailAlertViewModel>(view, context)
                }
            };

        #endregion

        #region Methods

        /// <summary>
        /// The checks run in a fixed order, and an item that matches more than one interface gets
        /// the kind of the first match. Reordering them can change which view holder an item gets.
        /// </summary>
        protected override AlertTypeKind GetItemKind(object item)
        {
            if (item is IMarginCallEmailAlertViewModel)
            {
                return AlertTypeKind.MarginCall;
            }

            if (item is Droid.ViewModels.Settings.Alerts.IPushAndEmailAlertViewModel)
            {
                return AlertTypeKind.PushAndEmail;
            }

            if (item is IEmailAlertViewModel)
            {
                return AlertTypeKind.EmailOnly;
            }

            // An item that matches none of the interfaces ends here. A null item also fails every
            // check, and then item.GetType() throws a NullReferenceException instead.
            throw new InvalidOperationException($"Can't determinate alert type kind for {item.GetType()}");
        }

        #endregion
    }
}
