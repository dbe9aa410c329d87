/*
 * Wraps a Material TextInputLayout around an AppCompatEditText that it creates itself. The inner
 * field takes the same XML attributes as the wrapper. Construction reads custom padding, text size
 * and capitalization attributes into fields, then adds the field as a child so the layout adopts
 * it as its EditText. Attaching to a window subscribes the text, editor-action, focus and
 * error-view handlers, and detaching removes them. These handlers surface as the TextChanged,
 * Done, FocusChanged and OnErrorTextClicked events, and ErrorEnabled manages a placeholder error
 * text and the error view's padding.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using Mobile.Droid.miriNex.Extensions;
using TextInputLayout = Google.Android.Material.TextField.TextInputLayout;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.DecoratedEditText")]
	public class DecoratedEditText : TextInputLayout, IEnableControl
	{
		private readonly AppCompatEditText _inputTextView;
		private bool _autoCapitalizeSentences;
		private int _backgroundColorResourceId;
		private int _errorTextAppearance;
		private int _textBottomPadding;
		private int _textEndPadding;
		private AppCompatTextView _textInputError;
		private int? _textSize;
		private int _textStartPadding;
		private int _textTopPadding;

		/// <summary>
		/// Used when the runtime recreates the managed peer: the field is created without
		/// attributes and is neither configured nor added as a child here.
		/// </summary>
		protected DecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) =>
			_inputTextView = new AppCompatEditText(Context);

		public DecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			using (SystemTrace.Measure(() => $"{GetType()}.ctor"))
			{
				// Order matters: FillCustomAttributes uses the new field's paddings as defaults,
				// and AddInputAsChild applies the values it read.
				_inputTextView = new AppCompatEditText(context, attrs);
				FillCustomAttributes(context, attrs);
				AddInputAsChild();
			}
		}

		public InputTypes InputType
		{
			get => EditText.InputType;
			set
			{
				EditText.InputType = value;
				this.InitTextDirection();
			}
		}

		public string Text
		{
			get => EditText?.Text;
			set
			{
				// Returning early on equal text leaves the caret where it is and avoids a
				// text-change notification.
				if (value == EditText.Text)
				{
					return;
				}

				EditText.Text = value;
				// Puts the caret after the last character; a null text gives position 0.
				EditText.SetSelection(EditText.Text?.Length ?? 0);
			}
		}

		public override bool ErrorEnabled
		{
			get => base.ErrorEnabled;
			set
			{
				base.ErrorEnabled = value;
				// Blank error text is replaced with a single space when enabling and cleared to
				// null when disabling. Since " " is itself whitespace, later toggles keep
				// rewriting it.
				if (string.IsNullOrWhiteSpace(Error))
				{
					Error = value ? " " : null;
				}

				if (!value)
				{
					return;
				}

				// The error view is searched for after enabling, and it then gets 2 dp of top
				// padding.
				TryFindTextInputErrorAndSubscribeOnClick();
				_textInputError?.SetPaddingRelative(0, 2.DpToPx(), 0, 0);
			}
		}

		public int ErrorTextAppearance
		{
			get => _errorTextAppearance;
			set
			{
				// OnAttachedToWindow applies a default style directly without touching this field,
				// so the stored value can differ from the style actually shown.
				if (_errorTextAppearance == value)
				{
					return;
				}

				_errorTextAppearance = value;
				SetErrorTextAppearance(_errorTextAppearance);
			}
		}

		public int BackgroundColorResourceId
		{
			get => _backgroundColorResourceId;
			set
			{
				// Zero is ignored, so the background cannot be reset through this property.
				if (_backgroundColorResourceId == value || value == default)
				{
					return;
				}

				_backgroundColorResourceId = value;
				var color = _backgroundColorResourceId.ColorFromResourceId();
				SetBackgroundColor(color);
			}
		}

		public string TextViewHint
		{
			get => _inputTextView.Hint;
			set => _inputTextView.Hint = value;
		}

		public GravityFlags TextHorizontalGravity
		{
			get => _inputTextView.Gravity;
			set => SetTextInputHorizontalGravity(value);
		}

		public int HintAreaHeight
		{
			// Adds the Top offsets of the EditText and each ancestor up to this layout. Example:
			// an EditText at Top 40 inside a frame at Top 8 gives 48.
			get
			{
				var height = 0;
				View parentCandidate = EditText;
				while (parentCandidate != null)
				{
					height += parentCandidate.Top;
					parentCandidate = (View)parentCandidate.Parent;
					if (parentCandidate == this)
					{
						break;
					}
				}

				return height;
			}
		}

		/// <summary>
		/// Positions into the array returned by GetAttributes; a subclass that overrides one side
		/// must keep the other in step.
		/// </summary>
		protected virtual int TextStartPaddingIndex => 4;
		protected virtual int TextTopPaddingIndex => 5;
		protected virtual int TextEndPaddingIndex => 2;
		protected virtual int TextBottomPaddingIndex => 1;
		protected virtual int TextSizeIndex => 3;
		protected virtual int AutoCapitalizeSentencesIndex => 0;

		public override bool Enabled
		{
			get => base.Enabled;
			set
			{
				// Focus is cleared before disabling so a disabled field does not keep focus.
				if (!value)
				{
					ClearFocus();
				}

				base.Enabled = value;
			}
		}

		public void RemoveEditTextUnderline()
		{
			// Setting a background color replaces the background drawable, so the paddings are
			// captured first and written back afterwards.
			var paddingStart = _inputTextView.PaddingStart;
			var paddingTop = _inputTextView.PaddingTop;
			var paddingEnd = _inputTextView.PaddingEnd;
			var paddingBottom = _inputTextView.PaddingBottom;
			_inputTextView.SetBackgroundColor(Color.Transparent);
			ViewCompat.SetPaddingRelative(_inputTextView, paddingStart, paddingTop, paddingEnd, paddingBottom);
		}

		protected override void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility)
		{
			base.OnVisibilityChanged(changedView, visibility);
			// The event fires only for visibility changes of the direct parent, not of other
			// ancestors or of this view.
			if (changedView == Parent)
			{
				ParentViewVisibilityChanged.Raise(visibility);
			}
		}

		public event Action<ViewStates> ParentViewVisibilityChanged;

		public void SetFilters(IInputFilter[] filters)
		{
			_inputTextView.SetFilters(filters);
		}

		private void TryFindTextInputErrorAndSubscribeOnClick()
		{
			// Unsubscribing first keeps handlers from being attached twice, since both
			// OnAttachedToWindow and ErrorEnabled call this.
			TryUnsubscribeTextInputError();
			// The id is the error label view of the Material library's TextInputLayout.
			_textInputError = FindViewById<AppCompatTextView>(Resource.Id.textinput_error);
			if (_textInputError == null)
			{
				return;
			}

			_textInputError.Click += OnErrorTextInputClick;
			_textInputError.AfterTextChanged += OnErrorTextInputTextChanged;
		}

		private void OnErrorTextInputTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			if (_textInputError != null)
			{
				// Any change to the error text puts the label back to full opacity.
				_textInputError.Alpha = 1;
			}
		}

		private void TryUnsubscribeTextInputError()
		{
			if (_textInputError == null)
			{
				return;
			}

			_textInputError.Click -= OnErrorTextInputClick;
			_textInputError.AfterTextChanged -= OnErrorTextInputTextChanged;
			_textInputError = null;
		}

		public event Action OnErrorTextClicked;

		private void OnErrorTextInputClick(object sender, EventArgs e) => OnErrorTextClicked.Raise();

		protected virtual void OnFocusChange(object sender, FocusChangeEventArgs eventArgs) =>
			FocusChanged.Raise(eventArgs.HasFocus);

		private void FillCustomAttributes(Context context, IAttributeSet attrs)
		{
			using (var styledAttr = context.ObtainUnsortedStyledAttributes(attrs, GetAttributes()))
			{
				FillAttributes(styledAttr.Array);
			}
		}

		protected virtual void FillAttributes(TypedArray attributes)
		{
			// The fallbacks are the paddings the field already got from its own XML attributes.
			_textStartPadding = attributes.GetDimensionPixelOffset(TextStartPaddingIndex, _inputTextView.PaddingStart);
			_textTopPadding = attributes.GetDimensionPixelOffset(TextTopPaddingIndex, _inputTextView.PaddingTop);
			_textEndPadding = attributes.GetDimensionPixelOffset(TextEndPaddingIndex, _inputTextView.PaddingEnd);
			_textBottomPadding = attributes.GetDimensionPixelOffset(TextBottomPaddingIndex, _inputTextView.PaddingBottom);
			_textSize = attributes.GetDimensionPixelSize(TextSizeIndex);
			_autoCapitalizeSentences = attributes.GetBoolean(AutoCapitalizeSentencesIndex, false);
		}

		/// <summary>
		/// The order defines the attribute indexes used by FillAttributes.
		/// </summary>
		protected virtual int[] GetAttributes() =>
		[
			2130904193,
			2130904194,
			2130904177,
			2130904174,
			2130904192,
			2130903111
		];

		private void AddInputAsChild()
		{
			using (SystemTrace.Measure(() => $"{GetType()}.AddInputAsChild"))
			{
				// The inner field's state is not saved or restored by the framework on its own.
				_inputTextView.SaveEnabled = false;
				_inputTextView.SaveFromParentEnabled = false;

				// The size is applied in raw pixels and only when the attribute gave a value.
				if (_textSize != null)
				{
					_inputTextView.SetTextSize(ComplexUnitType.Px, _textSize.Value);
				}

				using (SystemTrace.Measure(() => $"{GetType()}.{nameof(SetTextInputHorizontalGravity)}"))
				{
					SetTextInputHorizontalGravity(GravityFlags.Start);
				}

				SetDefaultTextPadding();
				AdjustInputTypeIfNeeded();
				using (SystemTrace.Measure(() => $"{GetType()}.{nameof(AddView)}"))
				{
					// Material's TextInputLayout recognizes an added EditText child and uses it as
					// its EditText, so the EditText property refers to this field from here on.
					AddView(_inputTextView, new LinearLayout.LayoutParams(LayoutParams.MatchParent,
						LayoutParams.WrapContent));
				}
			}
		}

		private void AdjustInputTypeIfNeeded()
		{
			if (!_autoCapitalizeSentences)
			{
				return;
			}

			// The flag is OR-ed in, so any input type already set on the field is kept.
			_inputTextView.InputType |= InputTypes.TextFlagCapSentences;
		}

		private void SetDefaultTextPadding() => _inputTextView.SetPaddingRelative(_textStartPadding, _textTopPadding,
			_textEndPadding, _textBottomPadding);

		public event EventHandler TextChanged;
		public event Action<bool> FocusChanged;
		public event Action Done;

		public void FocusEditor() => EditText.RequestFocus();

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			OnTextChanged();
		}

		protected virtual void OnTextChanged()
		{
			RaiseTextChanged();
		}

		protected void RaiseTextChanged()
		{
			TextChanged.Raise(this);
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			SetErrorTextAppearance(Resource.Style.DecoratedInputErrorDefault);
			// Each subscription here is removed in OnDetachedFromWindow, so repeated attach and
			// detach cycles stay balanced.
			EditText.TextChanged += OnTextChanged;
			EditText.EditorAction += OnEditorAction;
			_inputTextView.FocusChange += OnFocusChange;
			TryFindTextInputErrorAndSubscribeOnClick();
		}

		private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// Done is raised for every editor action, not only for the Done action.
			Done.Raise();
			if (e.ActionId == ImeAction.Done)
			{
				this.HideKeyboard();
			}
			else if (e.ActionId == ImeAction.Next)
			{
				// Focus moves to the next focusable view forward; nothing happens if there is
				// none.
				EditText.FocusSearch(FocusSearchDirection.Forward)?.RequestFocus();
			}
		}

		protected override void OnDetachedFromWindow()
		{
			EditText.TextChanged -= OnTextChanged;
			EditText.EditorAction -= OnEditorAction;
			_inputTextView.FocusChange -= OnFocusChange;
			TryUnsubscribeTextInputError();
			base.OnDetachedFromWindow();
		}

		private void SetTextInputHorizontalGravity(GravityFlags value)
		{
			// Only a single horizontal value is accepted, and combined flags throw. The stored
			// gravity also includes CenterVertical, so the TextHorizontalGravity getter's result
			// is not a valid setter input. Example: Start becomes CenterVertical | Start.
			switch (value)
			{
				case GravityFlags.Start:
				case GravityFlags.End:
				case GravityFlags.Right:
				case GravityFlags.Left:
				case GravityFlags.CenterHorizontal:
					_inputTextView.Gravity = GravityFlags.CenterVertical | value;
					break;
				default:
					throw new NotSupportedException();
			}
		}
	}
}
