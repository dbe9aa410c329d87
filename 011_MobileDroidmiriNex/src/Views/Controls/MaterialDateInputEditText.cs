/*
 * A text field that never shows the soft keyboard and blocks the copy/paste selection menu. When
 * it is clicked or gains focus, it opens a date picker instead, as long as Date already has a
 * value. A successful pick is written to Date, which raises DateChanged only on an actual change.
 * ShowDatePickerAsync marks the parent view as selected while the picker is open. It returns null
 * on cancellation, on an unsuccessful result, when there is no context, or when the parent is
 * disabled.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Java.Interop;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [global::Android.Runtime.Register("ctrader.MaterialDateInputEditText")]
    public sealed class MaterialDateInputEditText : TextInputEditText
    {
        [UsedImplicitly]
        public event EventHandler DateChanged;
        
        /// <summary>
        /// The JNI constructor does not call SetDefaultValues, so an instance created this way has
        /// no click handler and keeps the keyboard behaviour.
        /// </summary>
        private MaterialDateInputEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public MaterialDateInputEditText(Context context)
            : base(context)
        {
            SetDefaultValues();
        } 

        public MaterialDateInputEditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            SetDefaultValues();
        }
        
        public DateTime? Date
        {
            get => _date;

            [UsedImplicitly]
            set
            {
                if (_date != value)
                {
                    _date = value;

                    DateChanged.Raise();
                }
            }
        }

        private void SetDefaultValues()
        {
            // The callback refuses to create an action mode, so the long-press cut/copy/paste menu
            // never appears.
            CustomSelectionActionModeCallback = new NonCopyPasteCustomSelectionActionModeCallback();
            // Focus alone will not bring up the keyboard; input comes only from the picker.
            ShowSoftInputOnFocus = false;

            Click += OnClick;
        }

        private async void OnClick(object sender, EventArgs e)
        {
            // With no current Date there is nothing to seed the picker, so a tap does nothing.
            if (Date == null)
            {
                return;
            }

            // The enabled check and the selected highlight apply to the parent view, not to this
            // field. The title is always the localized "To" string.
            var selectedDate = await ShowDatePickerAsync(Parent as View, MobileStrings.To, Date.Value);

            if (selectedDate.HasValue)
            {
                Date = selectedDate.Value;
            }
        }

        protected override async void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);

            // Only focus gain opens the picker, and only when a date already exists.
            if (!gainFocus || Date == null)
            {
                return;
            }

            var selectedDate = await ShowDatePickerAsync(Parent as View, MobileStrings.To, Date.Value);

            if (selectedDate.HasValue)
            {
                Date = selectedDate.Value;
            }
        }
        
        private DateTime? _date;

        private async System.Threading.Tasks.Task<DateTime?> ShowDatePickerAsync(View inputView, string title, DateTime dateTime)
        {
            // Returns null without showing anything when there is no context or the parent is
            // disabled.
            if (Context == null || !inputView.Enabled)
            {
                return null;
            }

            inputView.Selected = true;

            try
            {
                using (var datePicker = new DecoratedDatePicker(Context, true))
                {
                    var result = await datePicker.ShowAsync(title, dateTime);

                    if (result.IsSuccess)
                    {
                        return result.Value;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Clears the highlight on every exit path, including success, cancellation and an
                // unsuccessful result.
                inputView.Selected = false;
            }
            
            return null;
        }

        /// <summary>
        /// Every callback returns false or does nothing, so no selection action mode is ever shown.
        /// </summary>
        public class NonCopyPasteCustomSelectionActionModeCallback : ActionMode.Callback2
        {
            public override bool OnActionItemClicked(ActionMode? mode, IMenuItem? item)
            {
                return false;
            }

            public override bool OnCreateActionMode(ActionMode? mode, IMenu? menu)
            {
                return false;
            }

            public override void OnDestroyActionMode(ActionMode mode)
            {
            }

            public override bool OnPrepareActionMode(ActionMode? mode, IMenu? menu)
            {
                return false;
            }
        }
    }
}
