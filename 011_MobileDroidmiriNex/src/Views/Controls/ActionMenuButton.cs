/*
 * Turns this frame layout into a button that opens a modal dropdown list anchored to itself. The
 * list shows a header row for follower view models and a menu row for action items. A click on the
 * button toggles the list, and choosing an action row closes it. IsMenuShown tracks whether the
 * popup is open and raises IsMenuShownChanged when set. The click, item and dismiss handlers are
 * hooked up on attach and removed on detach, so clicks toggle the list only while the view is in a
 * window.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.Attributes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.ActionMenuButton")]
    public class ActionMenuButton : FrameLayout
    {
        private readonly ComboBoxAdapter _adapter;

        private readonly ListPopupWindow _listPopupWindow;

        private bool _isMenuShown;
        private IEnumerable<IViewModel> _itemsSource;

        public ActionMenuButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Inflating with attachToRoot set to true adds the layout's children directly under
            // this FrameLayout.
            LayoutInflater.From(context).Inflate(Resource.Layout.layout_action_menu_button, this, true);

            // The adapter builds each dropdown row through ActionMenuItemCreator, which chooses
            // the row type from the item's view model.
            _adapter = new ComboBoxAdapter(context)
                .SetDropdownItemViewCreator(ActionMenuItemCreator);

            // The popup is modal, anchored to this button, and has a fixed width of 274 dp
            // converted to pixels.
            _listPopupWindow = new ListPopupWindow(
                context,
                attrs,
                Resource.Attribute.autoCompleteTextViewStyle)
            {
                AnchorView = this,
                Modal = true,
                PromptPosition = ListPopupWindow.PromptPositionAbove,
                Width = 274.DpToPx()
            };
            _listPopupWindow.SetAdapter(_adapter);
        }

        [SetToNullAfterBinding]
        public IEnumerable<IViewModel> ItemsSource
        {
            get => _itemsSource;

            [UsedImplicitly]
            set
            {
                _itemsSource = value;

                _adapter.ItemsSource = value;

                // If the new source leaves the open list empty, toggling closes it. TogglePopup
                // returns early while this view is not Visible, so in that case the empty popup
                // stays open.
                if (_listPopupWindow.IsShowing && _adapter.Count == 0)
                {
                    TogglePopup(this, null);
                }
            }
        }

        [UsedImplicitly]
        public event EventHandler IsMenuShownChanged;

        public bool IsMenuShown
        {
            get => _isMenuShown;

            private set
            {
                _isMenuShown = value;
                // The event is raised on every assignment, even when the value does not change.
                IsMenuShownChanged.Raise(this);
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            Click += TogglePopup;
            _adapter.ItemIndexClicked += TryDismiss;
            _listPopupWindow.DismissEvent += OnDismiss;
        }

        private void OnDismiss(object sender, EventArgs e)
        {
            IsMenuShown = false;
        }

        /// <summary>
        /// Only action item rows close the popup. A click on a header row, such as a follower,
        /// leaves the list open.
        /// </summary>
        private void TryDismiss(int index)
        {
            var viewModel = _adapter.GetRawItem(index);
            if (viewModel is IActionMenuItemViewModel)
            {
                _listPopupWindow.Dismiss();
            }
        }

        private void TogglePopup(object sender, EventArgs eventArgs)
        {
            if (Visibility != ViewStates.Visible)
            {
                return;
            }

            if (_listPopupWindow.IsShowing)
            {
                _listPopupWindow.Dismiss();
            }
            else
            {
                _listPopupWindow.Show();
            }

            // The flag is read back from the popup after Show or Dismiss, so it reflects the
            // popup's actual state.
            IsMenuShown = _listPopupWindow.IsShowing;
        }

        protected override void OnDetachedFromWindow()
        {
            Click -= TogglePopup;
            _adapter.ItemIndexClicked -= TryDismiss;
            _listPopupWindow.DismissEvent -= OnDismiss;

            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Any data context other than a follower or an action item throws NotSupportedException,
        /// carrying the type name.
        /// </summary>
        private static BaseListItemView ActionMenuItemCreator(IMvxLayoutInflaterHolder holder, object dataContext, ViewGroup parent, int itemType)
        {
            return dataContext switch
            {
                IFollowerViewModel vm => ActionMenuHeaderHolder.CreateAndInitialize(holder, vm, parent, Resource.Layout.list_item_action_menu_header),
                IActionMenuItemViewModel vm => ActionMenuItemHolder.CreateAndInitialize(holder, vm, parent, Resource.Layout.list_item_action_menu_item),
                _ => throw new NotSupportedException(dataContext.GetType().FullName)
            };
        }
    }
}
