/*
 * Shows a tappable field for the chosen symbol and, on tap, a modal dropdown anchored to the
 * control that lists ItemsSource through a ComboBoxAdapter. Tapping the selected-item view opens
 * the popup with the current selection highlighted. Tapping a row looks the item up by index,
 * stores it as SelectedItem, passes it to the selected-item view as its data context and raises
 * SelectedItemChanged, then closes the popup. The popup is also closed when the application's
 * foreground state deactivates and when the control leaves the window.
 */
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;
using Mobile.ViewModels.Controls.SymbolSelector;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.SymbolSelector")]
    public sealed class SymbolSelector : ConstraintLayout, IEnableControl
    {
        private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
        private readonly ListPopupWindow _listPopupWindow;
        private readonly SymbolSelectorSelectedItemView _selectedItemView;
        private object _selectedItem;


        public SymbolSelector(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Rows are built by SymbolSelectorItemView from the dropdown layout; row clicks report
            // only an index, which SetSelectedItem resolves against ItemsSource.
            Adapter = new ComboBoxAdapter(context);
            Adapter.SetDropdownItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
            Adapter.ItemTemplateId = Resource.Layout.symbol_selector_dropdown_item;
            Adapter.ItemIndexClicked += AdapterOnItemIndexClicked;

            // The layout is inflated into this control, so the selected-item view can be found by
            // id on the next line.
            LayoutInflater.From(context).NotNull().Inflate(Resource.Layout.symbol_selector, this, true);

            _selectedItemView = FindViewById<SymbolSelectorSelectedItemView>(Resource.Id.view_symbol_selected_item).NotNull();
            _selectedItemView.Tapped += OnClick;

            _listPopupWindow = new ListPopupWindow(context, attrs, Resource.Attribute.symbolSelectorListPopupWindowStyle)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PromptPositionAbove
            };
            _listPopupWindow.DismissEvent += ListPopupWindowOnDismiss;
            _listPopupWindow.SetAdapter(Adapter);

            // Resolved from the root container; the subscription is removed in
            // OnDetachedFromWindow.
            _foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
            _foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;
        }


        private ComboBoxAdapter Adapter { get; }

        [UsedImplicitly]
        public object SelectedItem
        {
            get => _selectedItem;
            set
            {
                // The property is typed as object, so this compares references, not Equals.
                if (_selectedItem == value)
                {
                    return;
                }

                _selectedItem = value;

                if (_selectedItemView != null)
                {
                    // Items must implement ISymbolSelectorItemViewModel; any other non-null item
                    // makes this cast throw.
                    _selectedItemView.DataContext = (ISymbolSelectorItemViewModel)_selectedItem;
                }

                SelectedItemChanged?.Raise(null);
            }
        }

        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        [UsedImplicitly]
        public event System.EventHandler SelectedItemChanged;


        public void SetHint(string text)
        {
            _selectedItemView.SetHint(text);
        }


        private void OnApplicationStateDeactivated()
        {
            ClosePopupIfShown();
        }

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
            // An index past the end, or a null element, yields null and leaves the selection
            // unchanged: with three items, index 5 does nothing.
            var newItem = ItemsSource.OfType<object>().ElementAtOrDefault(position);
            if (newItem == null)
            {
                return;
            }

            SelectedItem = newItem;
        }

        private void ClosePopupIfShown()
        {
            if (!_listPopupWindow.IsShowing)
            {
                return;
            }

            _listPopupWindow.Dismiss();
        }

        private void OnClick()
        {
            if (!Enabled || _listPopupWindow.IsShowing)
            {
                return;
            }

            // NotNeeded keeps the popup from interacting with the soft keyboard.
            _listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
            _listPopupWindow.Show();

            // ListPopupWindow creates its ListView only once shown, so the choice mode and the
            // selection are applied after Show.
            _listPopupWindow.ListView.NotNull().ChoiceMode = ChoiceMode.Single;

            var selectedItemPosition = ItemsSource.IndexOf(SelectedItem);
            // A negative index leaves the list at its default position.
            if (selectedItemPosition >= 0)
            {
                _listPopupWindow.SetSelection(selectedItemPosition);
            }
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
