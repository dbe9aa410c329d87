/*
 * Makes a material text field act as a combo box. Tapping the field or its end icon opens a modal
 * ListPopupWindow anchored to the control, filled by a ComboBoxAdapter over ItemsSource. When an
 * item is clicked, it is looked up by index, stored as SelectedItem and written into the field
 * through the text function given to Setup; SelectedItemChanged is then raised and the popup
 * closes. The popup also closes when the application state reports deactivation or the view leaves
 * its window. Setup must run before any selection, because the SelectedItem setter calls the text
 * function unconditionally.
 */
#nullable enable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Common.Domain.Application;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.TextInputLayoutDropDown")]
	public sealed class TextInputLayoutDropDown : FrameLayout,
		View.IOnClickListener
	{
		private readonly IForegroundUIThreadApplicationState _foregroundUIThreadApplicationState;
		private readonly TextInputEditText _textInputEditText;
		private readonly TextInputLayout _textInputLayout;
		private readonly ListPopupWindow _listPopupWindow;
		/// <summary>
		/// Backs SelectedItem; the setter compares against it to skip repeated assignments.
		/// </summary>
		private           object?        _selectedItem;
		
		private readonly ComboBoxAdapter         _adapter;
		/// <summary>
		/// Turns a raw item into the text shown in the edit field. It stays null until Setup is
		/// called.
		/// </summary>
		private          Func<object, string?>? _getTextFromRawItem;

		public TextInputLayoutDropDown(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			_adapter = new ComboBoxAdapter(context) { ItemTemplateId = Resource.Layout.combo_box_item_view };
			// The adapter reports clicks by index, and SetSelectedItem maps that index back into
			// ItemsSource.
			_adapter.ItemIndexClicked += AdapterOnItemIndexClicked;

			// The layout is attached into this frame, which is what lets the FindViewById calls
			// below find its children.
			LayoutInflater.From(context).NotNull().Inflate(Resource.Layout.combobox_drop_down, this, true);

			_textInputEditText = FindViewById<TextInputEditText>(Resource.Id.text_input_edit_text).NotNull();
			_textInputLayout = FindViewById<TextInputLayout>(Resource.Id.text_input_layout).NotNull();
			// The end icon and a tap on the text field both lead to HandleClick, so both open the
			// same popup.
			_textInputLayout.SetEndIconOnClickListener(this);
			
			_textInputEditText.Click += OnClick;

			_listPopupWindow = new ListPopupWindow(context, attrs, Resource.Attribute.listPopupWindowStyle)
			{
				AnchorView = this,
				Modal = true,
				PromptPosition = ListPopupWindow.PositionPromptAbove
			};
			// This handler only unsubscribes itself, so it reacts to the first dismissal only.
			_listPopupWindow.DismissEvent += ListPopupWindowOnDismiss;
			
			_listPopupWindow.SetAdapter(_adapter);
			
			_foregroundUIThreadApplicationState = RootResolver.Instance.Resolve<IForegroundUIThreadApplicationState>();
			// Lets an open popup be closed when the application state raises Deactivated; the
			// subscription is removed again on detach.
			_foregroundUIThreadApplicationState.Deactivated += OnApplicationStateDeactivated;
		}

		[UsedImplicitly]
		public object? SelectedItem
		{
			get => _selectedItem;
			set
			{
				// Uses reference equality on object. Assigning the same instance is a no-op with
				// no event, while an equal but distinct object counts as a change.
				if (_selectedItem == value) return;
				_selectedItem = value;
				if(_textInputEditText != null)
					_textInputEditText.Text = _getTextFromRawItem!(_selectedItem);
				SelectedItemChanged?.Raise();
			}
		}

		[UsedImplicitly]
		public event EventHandler? SelectedItemChanged;
		
		public IEnumerable? ItemsSource
		{
			get => _adapter.ItemsSource;
			set => _adapter.ItemsSource = value;
		}

		private void ListPopupWindowOnDismiss(object? sender, EventArgs e)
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
			// OfType skips null entries, so the position counts non-null items only.
			// ElementAtOrDefault returns null past the end (position 5 in a three-item source,
			// say), and then nothing changes.
			var item = ItemsSource
			   ?.OfType<object?>()
				.ElementAtOrDefault(position);
			
			if (item is null) return;

			SelectedItem = item;
		}
		private void ClosePopupIfShown()
		{
			if (!_listPopupWindow.IsShowing)
				return;
			_listPopupWindow.Dismiss();
		}

		public void OnClick(View c) => HandleClick();
		private void OnClick(object? c, EventArgs __) => HandleClick();

		private void HandleClick()
		{
			// Taps are ignored while the control is disabled or the popup is already open.
			if (!Enabled || _listPopupWindow.IsShowing) return;

			_listPopupWindow.InputMethodMode = ListPopupWindowInputMethodMode.NotNeeded;
			_listPopupWindow.Show();
			// The ListView exists only after Show, so single-choice mode is set afterwards.
			_listPopupWindow.ListView.NotNull().ChoiceMode = ChoiceMode.Single;
			// A negative index, for no selection or no match, leaves the list without a
			// preselected row.
			var index = ItemsSource.IndexOf(SelectedItem);
			if (index >= 0)
				_listPopupWindow.SetSelection(index);
		}

		public void SetHint(string text)
		{
			_textInputLayout.Hint = text;
		}

		private void OnApplicationStateDeactivated()
		{
			ClosePopupIfShown();
		}

		protected override void OnDetachedFromWindow()
		{
			ClosePopupIfShown();
			// The shared state object's event would otherwise keep a reference to this detached
			// view. Dismiss then runs whether or not the popup was showing.
			_foregroundUIThreadApplicationState.Deactivated -= OnApplicationStateDeactivated;
			_listPopupWindow.Dismiss();
			base.OnDetachedFromWindow();
		}
		
		/// <summary>
		/// The first delegate builds the dropdown rows for the adapter, and the second supplies the
		/// field text used by SelectedItem.
		/// </summary>
		public void Setup(Func<IMvxLayoutInflaterHolder, object, ViewGroup?, int, BaseListItemView?> createItemViewFunc, Func<object, string?> getTextFromRawItemFunc)
		{
			_adapter.SetDropdownItemViewCreator(createItemViewFunc);
			this._getTextFromRawItem = getTextFromRawItemFunc;
		}
	}
}
