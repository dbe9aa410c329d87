/*
 * Wraps a code-built AppCompatEditText in a Material TextInputLayout for phone entry. While the
 * field is empty, the hint shows a "+code " prefix, and the prefix moves into the text when the
 * editor gains focus. Custom attributes read in the XML constructor set the editor's padding, text
 * size, sentence capitalisation and start icon before the editor is added as a child. Text
 * changes, editor actions, focus and error-label taps are wired in OnAttachedToWindow and unwired
 * in OnDetachedFromWindow. They are re-exposed as TextChanged, Done and OnErrorTextClicked. The
 * prefix is inserted through SetTextSilently, so TextChanged subscribers never see it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Extensions;
using Google.Android.Material.TextField;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.CId
{
	[Obsolete("Prepared to refactor or remove")]
	[Register("ctrader.SolsatoPhoneDecoratedEditText")]
	public sealed class SolsatoPhoneDecoratedEditText : TextInputLayout, IEnableControl
	{
		private readonly AppCompatEditText _inputTextView;
		private bool _autoCapitalizeSentences;
		private int _backgroundColorResourceId;
		private bool _changeIconColorOnFocus;
		private string _defaultPhoneCode;
		private int _iconResourceId;
		/// <summary>
		/// True only while SetTextSilently assigns text, so the synchronous TextChanged callback
		/// skips RaiseTextChanged for that assignment.
		/// </summary>
		private bool _isNeedToSkipRaiseTextChangedEvent;
		/// <summary>
		/// Last non-empty hint, stored without the phone-code prefix so the prefix can be added or
		/// removed later.
		/// </summary>
		private string _localizedHint;
		private int _textBottomPadding;
		private int _textEndPadding;
		private AppCompatTextView _textInputError;
		private int? _textSize;
		private int _textStartPadding;
		private int _textTopPadding;

		/// <inheritdoc />
		public SolsatoPhoneDecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			// This constructor creates the editor but neither reads attributes nor adds the editor
			// as a child.
			_inputTextView = new AppCompatEditText(Context);
		}

		// constructor is required by xamarin
		public SolsatoPhoneDecoratedEditText([NotNull] Android.Content.Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// The trace span ends when the constructor returns. Attributes are read before
			// AddInputAsChild because that step applies the padding, size and capitalisation they
			// set.
			using var span = SystemTrace.Measure(() => $"{GetType()}.ctor");

			_inputTextView = new AppCompatEditText(context, attrs);
			FillCustomAttributes(context, attrs);
			AddInputAsChild();
		}

		public string DefaultPhoneCode
		{
			get => _defaultPhoneCode;
			[UsedImplicitly]
			set
			{
				_defaultPhoneCode = value;
				TrySetPhoneCodeToHint();
			}
		}

		public override ICharSequence HintFormatted
		{
			get => base.HintFormatted;
			set
			{
				base.HintFormatted = value;
				// A null or empty hint leaves the stored one unchanged. Setting "Phone" and then
				// "" keeps "Phone" as the stored hint.
				_localizedHint = value != null && value.Count() > 0 ? value.ToString() : _localizedHint;
				TrySetPhoneCodeToHint();
			}
		}

		/// <summary>
		/// A code of "44" gives "+44 ".
		/// </summary>
		private string FormattedPhoneCode => "+" + DefaultPhoneCode + " ";
		/// <summary>
		/// These indices are positions in the array from GetAttributes, not attribute ids.
		/// </summary>
		private int TextStartPaddingIndex => 6;
		private int TextTopPaddingIndex => 7;
		private int TextEndPaddingIndex => 4;
		private int TextBottomPaddingIndex => 3;
		private int TextSizeIndex => 5;
		private int AutoCapitalizeSentencesIndex => 0;

		public Android.Text.InputTypes InputType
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
			[CanBeNull]
			get => EditText?.Text;
			set
			{
				// An unchanged value returns early, so the caret and change listeners are left
				// alone.
				if (value == EditText.Text)
				{
					return;
				}

				EditText.Text = value;
				// Puts the caret after the last character, or at 0 when the text is null.
				EditText.SetSelection(EditText.Text?.Length ?? 0);
			}
		}

		public override bool ErrorEnabled
		{
			get => base.ErrorEnabled;
			set
			{
				base.ErrorEnabled = value;
				// A blank error becomes a single space when enabling and null when disabling. A
				// real message is kept either way.
				if (string.IsNullOrWhiteSpace(Error))
				{
					Error = value ? " " : null;
				}

				if (!value)
				{
					return;
				}

				// The error label is looked up again after enabling, then given 2 dp of top
				// padding.
				TryFindTextInputErrorAndSubscribeOnClick();
				_textInputError?.SetPaddingRelative(0, 2.DpToPx(), 0, 0);
			}
		}

		public int BackgroundColorResourceId
		{
			get => _backgroundColorResourceId;
			set
			{
				// The same id or 0 is ignored, so 0 never resets the color.
				if (_backgroundColorResourceId == value || value == 0)
				{
					return;
				}

				_backgroundColorResourceId = value;

				var color = _backgroundColorResourceId.ColorFromResourceId();
				this.SetBackgroundColor(color);
			}
		}

		public override bool Enabled
		{
			get => base.Enabled;
			set
			{
				if (!value)
				{
					// Focus is cleared before the base disable, so a disabled field does not keep
					// it.
					ClearFocus();
				}

				base.Enabled = value;
			}
		}

		public void UpdateIconState(Color iconColor)
		{
			// The inset icon is rebuilt and placed in the editor's left compound slot.
			var drawable = GetIconDrawable();
			SetLeftDrawable(drawable);
		}

		public Drawable GetIconDrawable()
		{
			var drawable = GetIconDrawableInternal();
			// 16 is converted to pixels and inset on both the left and the right, which widens the
			// icon's bounds by twice that amount.
			var scaledWidth = 16.ToPixels().ToInt();
			return new InsetDrawable(drawable, scaledWidth, 0, scaledWidth, 0);
		}

		private void OnFocusChange(object sender, View.FocusChangeEventArgs eventArgs)
		{
			// This flag defaults to true when the attribute is absent.
			if (_changeIconColorOnFocus)
			{
				UpdateIconState(eventArgs.HasFocus);
			}

			if (eventArgs.HasFocus)
			{
				// Gaining focus moves the prefix from the hint into the text, as long as
				// IsReadyState allows it.
				TryMovePhoneCodeToText();
			}
		}

		private void TrySetPhoneCodeToHint()
		{
			if (!IsReadyState())
			{
				return;
			}

			// A hint that already starts with the prefix is left alone, so the prefix is never
			// doubled.
			if (HintFormatted != null && HintFormatted.ToString().StartsWith(FormattedPhoneCode))
			{
				return;
			}

			// With code "44" and hint "Phone", this gives "+44 Phone" when IsDirty is false and
			// "Phone" when it is true.
			var hint = IsDirty
				? _localizedHint ?? ""
				: FormattedPhoneCode + _localizedHint;

			// The base setter is used so the override does not store the prefixed hint as
			// _localizedHint.
			base.HintFormatted = new Java.Lang.String(hint);
		}

		private bool IsReadyState()
		{
			// The field is ready only when a hint and a code exist and the field holds no text
			// yet.
			return _localizedHint.HasChars() &&
			       DefaultPhoneCode.HasChars() &&
			       Text.IsNullOrEmpty();
		}

		private void TryMovePhoneCodeToText()
		{
			if (!IsReadyState())
			{
				return;
			}

			// The text becomes "+44 " without raising TextChanged, and then the hint goes back to
			// plain "Phone".
			SetTextSilently(FormattedPhoneCode);
			RemovePhoneCodeFromHint();
		}

		private void RemovePhoneCodeFromHint()
		{
			if (_localizedHint == null)
			{
				return;
			}

			base.HintFormatted = new Java.Lang.String(_localizedHint);
		}

		private void SetTextSilently(string text)
		{
			_isNeedToSkipRaiseTextChangedEvent = true;

			if (EditText != null)
			{
				EditText.Text = text;
			}

			_isNeedToSkipRaiseTextChangedEvent = false;
		}

		private void OnTextChanged()
		{
			if (!_isNeedToSkipRaiseTextChangedEvent)
			{
				RaiseTextChanged();
			}
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// The error style is applied again on each attach.
			SetErrorTextAppearance(Resource.Style.ctrader_edit_text_layout_validation_error_style);

			EditText.TextChanged += OnTextChanged;
			EditText.EditorAction += OnEditorAction;
			_inputTextView.FocusChange += OnFocusChange;
			// The error label is found and subscribed again on each attach, which pairs with the
			// unsubscribe on detach.
			TryFindTextInputErrorAndSubscribeOnClick();

			// The icon starts in its unfocused color.
			UpdateIconState(false);
		}

		private Drawable GetIconDrawableInternal()
		{
			return ContextCompat.GetDrawable(Context, _iconResourceId);
		}

		private void SetLeftDrawable(Drawable drawable)
		{
			var drawables = EditText.GetCompoundDrawables();
			// The top, right and bottom drawables are kept, and only the left one is replaced.
			EditText.SetCompoundDrawablesWithIntrinsicBounds(drawable, drawables[1], drawables[2], drawables[3]);
		}

		private void UpdateIconState(bool hasFocus)
		{
			// The focused color is fixed, and the unfocused one comes from a theme attribute.
			var focusedColor = Color.ParseColor("#FF008CFF");
			var unfocusedColor = this.GetMaterialColor(Resource.Attribute.colorOnSurfaceUnitVariant);
			UpdateIconState(hasFocus ? focusedColor : unfocusedColor);
		}

		/// <summary>
		/// The order of this array fixes the positions that FillAttributes reads, including the
		/// literal 1 and 2.
		/// </summary>
		private int[] GetAttributes()
		{
			return new[]
			{
				2130904193,
				2130904194,
				2130904177,
				2130904174,
				2130904192,
				2130903111,
				2130903595,
				2130903221
			};
		}

		private void FillAttributes(TypedArray attributes)
		{
			// Each default is the editor's current padding, so a missing attribute keeps that
			// padding.
			_textStartPadding = attributes.GetDimensionPixelOffset(TextStartPaddingIndex, _inputTextView.PaddingStart);
			_textTopPadding = attributes.GetDimensionPixelOffset(TextTopPaddingIndex, _inputTextView.PaddingTop);
			_textEndPadding = attributes.GetDimensionPixelOffset(TextEndPaddingIndex, _inputTextView.PaddingEnd);
			_textBottomPadding = attributes.GetDimensionPixelOffset(TextBottomPaddingIndex, _inputTextView.PaddingBottom);
			_textSize = attributes.GetDimensionPixelSize(TextSizeIndex);
			_autoCapitalizeSentences = attributes.GetBoolean(AutoCapitalizeSentencesIndex, false);
			_iconResourceId = attributes.GetResourceId(2, 0);
			_changeIconColorOnFocus = attributes.GetBoolean(1, true);
		}

		protected override void OnVisibilityChanged(View changedView, [GeneratedEnum] ViewStates visibility)
		{
			base.OnVisibilityChanged(changedView, visibility);

			// Only visibility changes of the direct parent are forwarded.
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
			// Unsubscribing first keeps repeated calls from attaching the handlers twice.
			TryUnsubscribeTextInputError();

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
				// Any change to the error text restores full opacity.
				_textInputError.Alpha = 1f;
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

		private void OnErrorTextInputClick(object sender, System.EventArgs e)
		{
			OnErrorTextClicked.Raise();
		}

		private void FillCustomAttributes(Android.Content.Context context, IAttributeSet attrs)
		{
			using var typedArrayScope = context.ObtainUnsortedStyledAttributes(attrs, GetAttributes());
			FillAttributes(typedArrayScope.Array);
		}

		private void AddInputAsChild()
		{
			using var span = SystemTrace.Measure(() => $"{GetType()}.{nameof(AddInputAsChild)}");

			// The editor saves no instance state, either by itself or through its parent.
			_inputTextView.SaveEnabled = false;
			_inputTextView.SaveFromParentEnabled = false;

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

			using (SystemTrace.Measure(() => $"{GetType()}.{nameof(LinearLayout.AddView)}"))
			{
				// The editor fills the width and wraps its content height.
				AddView(_inputTextView, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
					ViewGroup.LayoutParams.WrapContent));
			}
		}

		private void AdjustInputTypeIfNeeded()
		{
			if (!_autoCapitalizeSentences)
			{
				return;
			}

			// The capitalisation flag is added to the existing input-type bits, which are kept.
			_inputTextView.InputType = _inputTextView.InputType | Android.Text.InputTypes.TextFlagCapSentences;
		}

		private void SetDefaultTextPadding()
		{
			_inputTextView.SetPaddingRelative(_textStartPadding, _textTopPadding, _textEndPadding, _textBottomPadding);
		}

		public new event EventHandler TextChanged;

		public event Action Done;

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			OnTextChanged();
		}

		private void RaiseTextChanged()
		{
			TextChanged.Raise(this);
		}

		private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
		{
			// Done is raised for every editor action, before the action-specific handling below.
			Done.Raise();
			switch (e.ActionId)
			{
				case ImeAction.Done:
					this.HideKeyboard();
					break;
				case ImeAction.Next:
					// Next moves focus to the next focusable view forward, if one exists. Other
					// actions do nothing more.
					var view = EditText.FocusSearch(FocusSearchDirection.Forward);
					view?.RequestFocus();
					break;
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
			// Only Left, Right, Center, Start and End are accepted. Any other value fails a debug
			// assertion and then throws.
			if (value != GravityFlags.Left && value != GravityFlags.Right && value != GravityFlags.Center &&
			    value != GravityFlags.Start && value != GravityFlags.End)
			{
				Debug.Fail("Gravity not supported ");
				throw new System.NotSupportedException();
			}

			// The chosen horizontal gravity is always combined with vertical centering.
			_inputTextView.Gravity = GravityFlags.CenterVertical | value;
		}
	}
}
