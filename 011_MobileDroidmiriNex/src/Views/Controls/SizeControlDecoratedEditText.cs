/*
 * A TextInputLayout that creates its own single-line decimal-number input from the same attributes
 * and adds it as a child. The constructor and the child-adding steps are wrapped in trace
 * measurements. Text, filters, text colour and focus all go through the layout's EditText, which
 * is that child once it has been added. Turning error mode on shows the error styling but hides
 * the error text view, using a single space as the message when none is set. Handlers are wired
 * when the view is attached and removed when it is detached. They re-raise TextChanged and
 * FocusChanged and hide the keyboard on the Done action.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.Performance;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.TestTools.Performance;
using InputTypes = Android.Text.InputTypes;
using SystemTrace = Common.Domain.Performance.CommonSystemTrace;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [global::Android.Runtime.Register("ctrader.SizeControlDecoratedEditText")]
    public sealed class SizeControlDecoratedEditText : TextInputLayout
    {
        /// <summary>
        /// The JNI constructor creates no input child, so _inputTextView stays null for instances
        /// built this way.
        /// </summary>
        public SizeControlDecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public SizeControlDecoratedEditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            using (SystemTrace.Measure(() =>
                $"{GetType()}.ctor", loggingMode: SystemTraceLoggingMode.Method))
            {
                // The child is created from the same attribute set as the layout, so XML text
                // attributes reach the input as well.
                _inputTextView = new TextInputEditText(context, attrs);
                _inputTextView.SetMaxLines(1);
                _inputTextView.SetRawInputType(InputTypes.ClassNumber | InputTypes.NumberFlagDecimal);
                // The background is removed so that only the layout's box is drawn around the
                // text.
                _inputTextView.Background = null;
                // 8 dp of bottom padding, converted to pixels, with no other padding.
                _inputTextView.SetPadding(0, 0, 0, 8.DpToPx());
                _inputTextView.SetImeActionLabel(MobileStrings.Done, ImeAction.Done);

                AddInputAsChild();
            }
        }

        public string Text
        {
            // A null text comes back as an empty string.
            get => EditText!.Text ?? string.Empty;
            set
            {
                EditText!.Text = value;
                // Moves the caret to the end of the new text, for example to 4 for "12.5"; a null
                // text gives position 0.
                EditText.SetSelection(EditText!.Text?.Length ?? 0);
            }
        }

        public override bool ErrorEnabled
        {
            get => base.ErrorEnabled;
            set
            {
                base.ErrorEnabled = value;

                // Only when there is no visible message: enabling sets a single space so the error
                // state shows, and disabling clears it. An existing non-blank message is left as
                // it is.
                if (string.IsNullOrWhiteSpace(Error))
                {
                    Error = value ? " " : null;
                }

                if (!value)
                {
                    return;
                }

                // Hides the error text view so only the error styling is shown. It is looked up
                // again here because that view may only exist after errors have been enabled.
                TryFindTextInputErrorAndHide();
            }
        }
        
        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                if (!value)
                {
                    // Focus is cleared before disabling, so a disabled field does not keep focus
                    // or the keyboard.
                    ClearFocus();
                }

                base.Enabled = value;
            }
        }

        public GravityFlags TextHorizontalGravity
        {
            get => _inputTextView!.Gravity;
            set => SetTextInputHorizontalGravity(value);
        }
        
        public event EventHandler TextChanged;
        
        public void FocusEditor()
        {
            EditText!.RequestFocus();
        }
        
        public void SetFilters(IInputFilter?[]? inputFilters)
        {
            EditText!.SetFilters(inputFilters);
        }

        public void SetTextColor(Android.Graphics.Color value)
        {
            EditText!.SetTextColor(value);
        }

        private void TryFindTextInputErrorAndHide()
        {
            // The Material library's error text view; the lookup can return null, and the result
            // is stored in _textInputError.
            _textInputError = FindViewById<AppCompatTextView>(Resource.Id.textinput_error);
            if (_textInputError != null)
            {
                _textInputError.Visibility = ViewStates.Gone;
            }
        }
        
        private void AddInputAsChild()
        {
            using (SystemTrace.Measure(() =>
                $"{GetType()}.{nameof(AddInputAsChild)}", loggingMode: SystemTraceLoggingMode.Method))
            {
                // The child does not save or restore its own state when the view is recreated.
                _inputTextView!.SaveEnabled = false;
                _inputTextView.SaveFromParentEnabled = false;

                using (SystemTrace.Measure(() =>
                    $"{GetType()}.{nameof(SetTextInputHorizontalGravity)}", loggingMode: SystemTraceLoggingMode.Method))
                {
                    // The input starts left-aligned by start edge, centred vertically.
                    SetTextInputHorizontalGravity(global::Android.Views.GravityFlags.Start);
                }

                using (SystemTrace.Measure(() =>
                    $"{GetType()}.{nameof(AddView)}", loggingMode: SystemTraceLoggingMode.Method))
                {
                    // TextInputLayout takes an EditText child into its input frame, and that makes
                    // it the EditText used by the other members.
                    AddView(_inputTextView, new LinearLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent));
                }
            }
        }

        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            RaiseTextChanged();
        }

        private void RaiseTextChanged()
        {
            TextChanged.Raise(this);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            EditText!.TextChanged += OnTextChanged;
            EditText!.EditorAction += OnEditorAction;
            EditText!.FocusChange += OnFocusChange;

            // Hides the error text view again on every attach.
            TryFindTextInputErrorAndHide();
        }
        
        private void OnFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            // Forwards only the new focus flag.
            FocusChanged.Raise<bool>(e.HasFocus);
        }

        public event Action<bool> FocusChanged;

        private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only the Done action hides the keyboard; other editor actions are ignored.
            if (e.ActionId == ImeAction.Done)
            {
                KeyboardExtensions.HideKeyboard(this);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            EditText!.TextChanged -= OnTextChanged;
            EditText!.EditorAction -= OnEditorAction;
            EditText!.FocusChange -= OnFocusChange;
            
            base.OnDetachedFromWindow();
        }

        private void SetTextInputHorizontalGravity(GravityFlags value)
        {
            // Only the five single horizontal values are accepted, each combined with
            // CenterVertical; for example, End becomes CenterVertical|End. Combined flags such as
            // Start|Top, or plain Center, throw NotSupportedException.
            switch (value)
            {
                case GravityFlags.Left:
                case GravityFlags.Right:
                case GravityFlags.Start:
                case GravityFlags.End:
                case GravityFlags.CenterHorizontal:
                    _inputTextView!.Gravity = GravityFlags.CenterVertical | value;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        private TextInputEditText? _inputTextView;
        private AppCompatTextView _textInputError;
    }
}
