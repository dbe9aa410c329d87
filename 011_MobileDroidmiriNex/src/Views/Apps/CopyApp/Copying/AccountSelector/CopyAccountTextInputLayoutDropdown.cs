/*
 * A dropdown control for choosing a copy-trading account: tapping the selected-item view opens a
 * modal ListPopupWindow whose rows come from a multi-layout combo box adapter. Tapping a row takes
 * the item at that index from ItemsSource and stores it in SelectedItem, which updates the
 * selected-item view and raises SelectedItemChanged. The popup then closes. It also closes when
 * the application state service reports deactivation and when the control leaves the window, where
 * the control also unsubscribes from that service.
 */
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
    [Android.Runtime.Register("mirinex.CopyAccountTextInputLayoutDropdown")]
    public sealed class CopyAccountTextInputLayoutDropdown : ConstraintLayout, IEnableControl
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly ListPopupWindow _listPopupWindow;
        private readonly CopyAccountTextInputLayoutDropdownSelectedItemView _selectedItemView;
        private object _selectedItem;

        public CopyAccountTextInputLayoutDropdown(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The adapter is created first because the popup window is given it below, and
            // ItemsSource reads and writes through it.
            Adapter = new ComboBoxWithMultipleLayoutsAdapter(context)
            {
                ItemTemplateSelector = new AccountSelectorTemplateSelector()
            };

            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;

            // Inflation must come before FindViewById, since the selected item view exists only
            // once the layout is attached to this control.
            LayoutInflater.From(context).NotNull().Inflate(Resource.Layout.copy_account_text_input_dropdown_view, this, true);

            _selectedItemView = FindViewById<CopyAccountTextInputLayoutDropdownSelectedItemView>(Resource.Id.selected_item_view).NotNull();
            _selectedItemView.Tapped += OnClick;

            _listPopupWindow = new ListPopupWindow(context, attrs, Resource.Attribute.exposedDropdownMenuStyle)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PositionPromptAbove
            };
            _listPopupWindow.DismissEvent += ListPopupWindowOnDismiss;
            _listPopupWindow.SetAdapter(Adapter);

            // Resolved through the global resolver, so this subscription outlives the view unless
            // it is removed in OnDetachedFromWindow.
            _foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;
        }

        private ComboBoxWithMultipleLayoutsAdapter Adapter { get; }

        [Core.Binding.Attributes.SetToNullAfterBinding]
        public object SelectedItem
        {
            get => _selectedItem;
            [JetBrains.Annotations.UsedImplicitly]
            set
            {
                // Reference comparison: setting the same instance again neither updates the view
                // nor raises SelectedItemChanged. The value is cast to
                // ICopyAccountSelectorItemViewModel below, so a non-null item of another type
                // throws InvalidCastException.
                if (_selectedItem == value)
                    return;

                _selectedItem = value;

                if (_selectedItemView != null)
                    _selectedItemView.DataContext = (ICopyAccountSelectorItemViewModel)_selectedItem;

                SelectedItemChanged?.Raise();
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public void SetHint(string text)
        {
            _selectedItemView.SetHint(text);
        }

        private void OnApplicationStateDeactivated()
        {
            ClosePopupIfShown();
        }

        [JetBrains.Annotations.UsedImplicitly]
        public event System.EventHandler SelectedItemChanged;

        private void ListPopupWindowOnDismiss(object sender, System.EventArgs e)
        {
            _listPopupWindow.DismissEvent -= ListPopupWindowOnDismiss;
        }

        private void AdapterOnItemIndexClicked(int itemIndex)
        {
            SetSelectedItem(itemIndex);
            ClosePopupIfShown();
        }

        private void SetSelectedItem(int position)
        {
            // An index past the end gives null from ElementAtOrDefault, and the selection then
            // stays unchanged.
            var selectedItem = ItemsSource.OfType<object>().ElementAtOrDefault(position);
            if (selectedItem == null)
                return;

            SelectedItem = selectedItem;
        }

        private void ClosePopupIfShown()
        {

            if (!_listPopupWindow.IsShowing)
                return;

            _listPopupWindow.Dismiss();
        }

        private void OnClick()
        {
            // Taps do nothing while the control is disabled or the popup is already open.
            if (!Enabled)
                return;

            if (_listPopupWindow.IsShowing)
                return;

            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            // Show must come before the ListView access, because ListPopupWindow creates its list
            // only when it is shown.
            _listPopupWindow.Show();

            _listPopupWindow.ListView.NotNull().ChoiceMode = ChoiceMode.Single;

            // If the current selection is in ItemsSource, its row is marked as selected. A
            // negative index leaves the list without a selected row.
            var index = ItemsSource.IndexOf(SelectedItem);

            if (index >= 0)
                _listPopupWindow.SetSelection(index);
        }

        protected override void OnDetachedFromWindow()
        {
            ClosePopupIfShown();

            _foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;

            _listPopupWindow.Dismiss();

            base.OnDetachedFromWindow();
        }
    }
}
