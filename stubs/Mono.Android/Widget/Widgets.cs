// Stand-in for Mono.Android's Android.Widget: the framework widgets the app's layouts and views use,
// holding text, checked state, progress and images in memory.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
	public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7, ImeNull = 0 }

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	[Register("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		ICharSequence text = new Java.Lang.String("");

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// The defStyleAttr argument is ignored here and in the other widgets, while Android
		/// resolves default attribute values from it.
		/// </summary>
		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string Text { get => text?.ToString() ?? ""; set => SetText(new Java.Lang.String(value ?? ""), BufferType.Normal); }
		public ICharSequence TextFormatted { get => text; set => SetText(value, BufferType.Normal); }

		/// <summary>Replaces the text and raises the text-change events around it, as Android does.</summary>
		public virtual void SetText(ICharSequence value, BufferType type)
		{
			var old = text;
			value ??= new Java.Lang.String("");
			BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length(), value.Length()));
			// As on Android, a new text is filtered as a replacement of an empty text.
			foreach (var f in filters) value = f.FilterFormatted(value, 0, value.Length(), new Android.Text.SpannableString(""), 0, 0) ?? value;
			text = type == BufferType.Editable && value is not IEditable ? new SpannableStringBuilder(value.ToString()) : value;
			TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length(), text.Length()));
			if (text is IEditable editable) AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
		}
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		public string Hint { get; set; }
		public string Error { get; set; }
		public float TextSize { get; private set; } = 14;
		public void SetTextSize(Android.Util.ComplexUnitType unit, float size) => TextSize = Android.Util.TypedValue.ApplyDimension(unit, size, Resources?.DisplayMetrics ?? new Android.Util.DisplayMetrics());
		public Typeface Typeface { get; set; }
		public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
		public int MaxLines { get; private set; } = int.MaxValue;
		public void SetMaxLines(int maxLines) => MaxLines = maxLines;
		public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
		/// <summary>
		/// The list is built from the single current color and so is the same in every state, while
		/// Android returns the state list that was set.
		/// </summary>
		public Android.Content.Res.ColorStateList TextColors => Android.Content.Res.ColorStateList.ValueOf(CurrentTextColor);
		public Color LinkTextColor { get; private set; }
		public void SetLinkTextColor(Color color) => LinkTextColor = color;
		public Color CurrentHintTextColor { get; private set; }
		public void SetHintTextColor(Color color) => CurrentHintTextColor = color;
		public ImeAction ImeOptions { get; set; }
		/// <summary>The keyboard's action key: the listeners run; unhandled, "next" moves the focus on.</summary>
		public void OnEditorAction(ImeAction actionCode)
		{
			var args = new EditorActionEventArgs(false, actionCode, null);
			// Nothing happens after the listeners, whatever Handled is, while Android moves the
			// focus on for an unhandled Next.
			EditorAction?.Invoke(this, args);
		}
		public event EventHandler<EditorActionEventArgs> EditorAction;
		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}
		// Text filters applied to each new text, in order (the length filter cuts it).
		IInputFilter[] filters = new IInputFilter[0];
		public IInputFilter[] GetFilters() => filters;
		/// <summary>
		/// A null array clears the filters here, while Android's setFilters throws
		/// IllegalArgumentException.
		/// </summary>
		public void SetFilters(IInputFilter[] value) => filters = value ?? new IInputFilter[0];
		readonly Drawable[] compound = new Drawable[4];
		public Drawable[] GetCompoundDrawables() => (Drawable[])compound.Clone();
		public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { compound[0] = left; compound[1] = top; compound[2] = right; compound[3] = bottom; }
		public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
		public GravityFlags Gravity { get; set; }
		public InputTypes InputType { get; set; }
		public Color CurrentTextColor { get; private set; }
		public void SetTextColor(Color color) => CurrentTextColor = color;
		/// <summary>
		/// Only the list's default color is kept, so state-dependent colors are lost, while Android
		/// keeps the whole list.
		/// </summary>
		public void SetTextColor(Android.Content.Res.ColorStateList colors) => CurrentTextColor = new Color(colors?.DefaultColor ?? 0);
		public void SetText(string text, BufferType type) => SetText(new Java.Lang.String(text ?? ""), type);
		public int TextAppearance { get; private set; }
		public void SetTextAppearance(int resId) => TextAppearance = resId;
		public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;
		/// <summary>
		/// The compound drawables are not counted here, while Android adds each drawable's size and
		/// padding to the total padding.
		/// </summary>
		public int TotalPaddingLeft => PaddingLeft;
		public int TotalPaddingTop => PaddingTop;
		/// <summary>
		/// A new layout is built on each read at size 14, whatever TextSize is, while Android
		/// returns the view's laid-out Layout, which is null before the first layout.
		/// </summary>
		public new Android.Text.Layout Layout => new Android.Text.Layout(Text, 14f);

		public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
		public void SetText(string value, BufferType? type) => SetText(new Java.Lang.String(value ?? ""), type ?? BufferType.Normal);
		/// <summary>Whether focus shows the soft keyboard (the host has none).</summary>
		public bool ShowSoftInputOnFocus { get; set; } = true;
		public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }
		/// <summary>The uniform auto-size range set through TextViewCompat (the host draws no text).</summary>
		/// <summary>The kind of text the keyboard offers to type, without changing how the text is shown.</summary>
		public void SetRawInputType(InputTypes type) => InputType = type;
		/// <summary>The keyboard action key's label and the action it sends.</summary>
		public void SetImeActionLabel(string label, ImeAction actionId) { ImeActionLabel = label; ImeActionId = actionId; }
		public string ImeActionLabel { get; private set; }
		public ImeAction ImeActionId { get; private set; }
	}

	[Register("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { SelectAllOnFocus = attrs?.GetAttributeValue(Android.Util.Xml.AndroidNs, "selectAllOnFocus") == "true"; }
		public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
		protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// The cursor goes to the end of the new text here, while Android leaves it at the start.
		/// </summary>
		public override void SetText(ICharSequence value, BufferType type) { base.SetText(value, BufferType.Editable); SelectionStart = SelectionEnd = Text.Length; }
		internal override bool DefaultFocusableInTouchMode => true;
		public int SelectionStart { get; private set; }
		public int SelectionEnd { get; private set; }
		public void SetSelection(int index) => SetSelection(index, index);
		public void SetSelection(int start, int stop)
		{
			if (start < 0 || stop > Text.Length || start > stop) throw new Java.Lang.IndexOutOfBoundsException($"setSpan ({start} ... {stop}) ends beyond length {Text.Length}");
			SelectionStart = start; SelectionEnd = stop;
		}
		public void SelectAll() => SetSelection(0, Text.Length);
		/// <summary>android:selectAllOnFocus: the focus selects the whole text, so what is typed next replaces it.</summary>
		public bool SelectAllOnFocus { get; set; }
		public void SetSelectAllOnFocus(bool selectAllOnFocus) => SelectAllOnFocus = selectAllOnFocus;
		protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] Android.Views.FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
		{
			base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
			if (gainFocus && SelectAllOnFocus) SelectAll();
		}
		public bool CursorVisible { get; private set; } = true;
		public void SetCursorVisible(bool visible) => CursorVisible = visible;
		public bool SaveFromParentEnabled { get; set; } = true;
	}

	[Register("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView
	{
		public Button(Context context) : base(context) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
		public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { Clickable = true; }
		protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class CompoundButton : Button
	{
		bool isChecked;
		public CompoundButton(Context context) : base(context) { }
		public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual bool Checked
		{
			get => isChecked;
			set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
		}
		/// <summary>A click toggles the state, then runs the click handlers.</summary>
		public override bool PerformClick() { Checked = !Checked; base.PerformClick(); return true; }
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;
		public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
		public interface IOnCheckedChangeListener : IJavaObject { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
		IOnCheckedChangeListener checkedChangeListener;
		void ForwardCheckedChange(object sender, CheckedChangeEventArgs e) => checkedChangeListener?.OnCheckedChanged(this, e.IsChecked);
		public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) { CheckedChange -= ForwardCheckedChange; checkedChangeListener = listener; if (listener != null) CheckedChange += ForwardCheckedChange; }
		public Drawable ButtonDrawable { get; private set; }
		public virtual void SetButtonDrawable(int resId) => ButtonDrawable = Context?.GetDrawable(resId);
	}

	[Register("android/widget/RadioButton", DoNotGenerateAcw = true)]
	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context) : base(context) { }
		public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>A click checks it; only the group unchecks it.</summary>
		public override bool PerformClick() { if (!Checked) Checked = true; return base.PerformClick() || true; }
	}

	[Register("android/widget/AutoCompleteTextView", DoNotGenerateAcw = true)]
	public class AutoCompleteTextView : EditText
	{
		public AutoCompleteTextView(Context context) : base(context) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public int Threshold { get; set; } = 2;
		/// <summary>
		/// The adapter is only kept, so typing shows no suggestions, while Android filters the
		/// adapter and shows a drop-down once Threshold characters are typed.
		/// </summary>
		public IListAdapter Adapter { get; set; }
	}

	[Register("android/widget/Space", DoNotGenerateAcw = true)]
	public sealed class Space : View
	{
		public Space(Context context) : base(context) { }
		public Space(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	[Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("android/widget/Switch", DoNotGenerateAcw = true)]
	public class Switch : CompoundButton
	{
		public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
	public class CheckedTextView : TextView
	{
		public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	[Register("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : View
	{
		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Drawable Drawable { get; private set; }
		public virtual void SetImageDrawable(Drawable drawable) => Drawable = drawable;
		public virtual void SetImageResource(int resId) => SetImageDrawable(resId == 0 ? null : Context.GetDrawable(resId));
		public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm));
		public ColorFilter ColorFilter { get; private set; }
		public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
		public void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
		public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color, PorterDuff.Mode.SrcAtop);
		public Android.Content.Res.ColorStateList ImageTintList { get; set; }
	}

	[Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public class ImageButton : ImageView
	{
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
		protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }
		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { Gravity = (GravityFlags)ParseGravity(attrs?.GetAttributeValue(Xml.AndroidNs, "layout_gravity")); }
			public GravityFlags Gravity { get; set; }
			/// <summary>The flags of a gravity attribute such as "start|center_vertical".</summary>
			public static int ParseGravity(string value)
			{
				int g = 0;
				// Names outside this list, such as fill_vertical or clip_horizontal, add no flags
				// here.
				if (value != null)
					foreach (var part in value.Split('|'))
						g |= part.Trim() switch
						{
							"start" => (int)GravityFlags.Start, "end" => (int)GravityFlags.End, "left" => (int)GravityFlags.Left, "right" => (int)GravityFlags.Right,
							"top" => (int)GravityFlags.Top, "bottom" => (int)GravityFlags.Bottom, "center" => (int)GravityFlags.Center,
							"center_vertical" => (int)GravityFlags.CenterVertical, "center_horizontal" => (int)GravityFlags.CenterHorizontal,
							"fill" => (int)GravityFlags.Fill, _ => 0
						};
				return g;
			}
			/// <summary>A copy of another view's layout parameters (size, and margins when it has them).</summary>
			public LayoutParams(ViewGroup.LayoutParams source) : base(source)
			{
				if (source is MarginLayoutParams m) SetMargins(m.LeftMargin, m.TopMargin, m.RightMargin, m.BottomMargin);
			}
		}
	}

	[Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);
		/// <summary>
		/// Orientation is only kept, and children are laid out as in ViewGroup, each over the whole
		/// group, while Android places them in a row or a column.
		/// </summary>
		public Orientation Orientation { get; set; }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { Weight = attrs?.GetAttributeValue(Xml.AndroidNs, "layout_weight") is { } w ? Xml.Number(w) : 0; Gravity = (GravityFlags)FrameLayout.LayoutParams.ParseGravity(attrs?.GetAttributeValue(Xml.AndroidNs, "layout_gravity")); }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	[Register("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>Scrolls arrive at once: nothing is animated here.</summary>
		public void SmoothScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
	}

	[Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		int progress;
		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }
		protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// Lowering Max here leaves a larger Progress as it is, while Android's setMax clamps the
		/// progress to the new maximum.
		/// </summary>
		public int Max { get; set; } = 100;
		public int Progress
		{
			get => progress;
			set { value = System.Math.Clamp(value, 0, Max); if (progress == value) return; progress = value; OnProgressChanged(); }
		}
		internal virtual void OnProgressChanged() { }
		public Drawable IndeterminateDrawable { get; set; }
		public Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
	}

	[Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
	public class SeekBar : ProgressBar
	{
		public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// FromUser is always false because dragging the bar is not handled in this stub.
		/// </summary>
		internal override void OnProgressChanged() => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, false));
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
			public SeekBar SeekBar { get; } public int Progress { get; } public bool FromUser { get; }
		}
	}
}

namespace Android.Widget
{
	/// <summary>A layout for another process (a notification) with the changes to make to its views, kept in order.</summary>
	public class RemoteViews : Java.Lang.Object
	{
		public RemoteViews(string packageName, int layoutId) { PackageName = packageName; LayoutId = layoutId; }
		public string PackageName { get; }
		public int LayoutId { get; }
		public System.Collections.Generic.IList<(int viewId, string change, object value)> Changes { get; } = new System.Collections.Generic.List<(int, string, object)>();
		public void SetTextViewText(int viewId, string text) => Changes.Add((viewId, "text", text));
		public void SetViewVisibility(int viewId, [GeneratedEnum] ViewStates visibility) => Changes.Add((viewId, "visibility", visibility));
		public void SetImageViewBitmap(int viewId, Bitmap bitmap) => Changes.Add((viewId, "bitmap", bitmap));
		/// <summary>The layout inflated with the changes applied, as the other process shows it.</summary>
		public View Apply(Context context, ViewGroup parent)
		{
			var root = LayoutInflater.From(context).Inflate(LayoutId, parent, false);
			foreach (var (id, change, value) in Changes)
			{
				var v = root.FindViewById<View>(id);
				if (change == "text" && v is TextView t) t.Text = (string)value;
				else if (change == "visibility" && v != null) v.Visibility = (ViewStates)value;
				else if (change == "bitmap" && v is ImageView i) i.SetImageBitmap((Bitmap)value);
			}
			return root;
		}
	}
}
