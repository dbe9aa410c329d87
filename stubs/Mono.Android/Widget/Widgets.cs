// Stand-in for Mono.Android's Android.Widget: the framework widgets the app's layouts and views use,
// holding text, checked state, progress and images in memory.
using System;
using System.Collections.Generic;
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
	[Register("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		ICharSequence text = new Java.Lang.String("");
		readonly List<ITextWatcher> watchers = new();

		public TextView(Context context) : base(context) { }
		public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string Text { get => text?.ToString() ?? ""; set => SetText(new Java.Lang.String(value ?? ""), BufferType.Normal); }
		public ICharSequence TextFormatted { get => text; set => SetText(value, BufferType.Normal); }
		public void SetText(string value, BufferType type) => SetText(new Java.Lang.String(value ?? ""), type);

		/// <summary>Replaces the text and tells the text watchers and TextChanged handlers, as Android does.</summary>
		public virtual void SetText(ICharSequence value, BufferType type)
		{
			var old = text ?? new Java.Lang.String("");
			value ??= new Java.Lang.String("");
			foreach (var w in watchers.ToArray()) w.BeforeTextChanged(old, 0, old.Length(), value.Length());
			BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length(), value.Length()));
			text = type == BufferType.Editable && value is not IEditable ? new SpannableStringBuilder(value.ToString()) : value;
			OnTextChanged(text, 0, old.Length(), text.Length());
			foreach (var w in watchers.ToArray()) w.OnTextChanged(text, 0, old.Length(), text.Length());
			TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length(), text.Length()));
			if (text is IEditable ed)
			{
				foreach (var w in watchers.ToArray()) w.AfterTextChanged(ed);
				AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(ed));
			}
		}
		protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter) { }
		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
		public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
		public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

		public float TextSize { get; set; } = 14f;
		public Typeface Typeface { get; set; }
		public GravityFlags Gravity { get; set; }
		public Color CurrentTextColor { get; private set; }
		public void SetTextColor(Color color) => CurrentTextColor = color;
		public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
		public TextDirection TextDirection { get; set; }
		public InputTypes InputType { get; set; }
		public string Hint { get; set; }
		public string Error { get; set; }
		public int TextAppearance { get; private set; }
		public void SetTextAppearance(int resId) => TextAppearance = resId;
		public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;
		public int TotalPaddingLeft => PaddingLeft;
		public int TotalPaddingTop => PaddingTop;
		public new Android.Text.Layout Layout => new Android.Text.Layout(Text, TextSize);

		public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }
	}


	[Register("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { Focusable = true; }
		public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; }
		public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { Focusable = true; }
		protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public override void SetText(ICharSequence value, BufferType type) => base.SetText(value, BufferType.Editable);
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
		public CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public virtual bool Checked
		{
			get => isChecked;
			set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
		}
		public virtual void Toggle() => Checked = !Checked;
		public override bool PerformClick() { Toggle(); return base.PerformClick() | true; }
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;
		public class CheckedChangeEventArgs : EventArgs { public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; } public bool IsChecked { get; } }
	}

	[Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context) : base(context) { }
		public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("android/widget/Switch", DoNotGenerateAcw = true)]
	public class Switch : CompoundButton
	{
		public Switch(Context context) : base(context) { }
		public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
	public class CheckedTextView : TextView
	{
		public CheckedTextView(Context context) : base(context) { }
		public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public bool Checked { get; set; }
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
		public virtual void SetImageResource(int resId) => Drawable = Context.GetDrawable(resId);
		public virtual void SetImageBitmap(Bitmap bm) => Drawable = new BitmapDrawable(Resources, bm);
	}

	[Register("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; }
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
	}

	[Register("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = attrs?.GetAttributeValue(Xml.AndroidNs, "orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal; }
		public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }
		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public Orientation Orientation { get; set; }

		/// <summary>Stacks the visible children one after another along the orientation.</summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			int pos = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var c = GetChildAt(i);
				if (c.Visibility == ViewStates.Gone) continue;
				int size = System.Math.Max(0, Orientation == Orientation.Vertical ? c.LayoutParameters?.Height ?? 0 : c.LayoutParameters?.Width ?? 0);
				if (Orientation == Orientation.Vertical) c.Layout(0, pos, r - l, pos + size); else c.Layout(pos, 0, pos + size, b - t);
				pos += size;
			}
		}

		public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs) => new LayoutParams(Context, attrs);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(Context c, IAttributeSet attrs) : base(c, attrs) { Weight = attrs?.GetAttributeValue(Xml.AndroidNs, "layout_weight") is { } w ? Xml.Number(w) : 0; }
			public LayoutParams(int width, int height) : base(width, height) { }
			public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
			public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	[Register("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context) : base(context) { }
		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected HorizontalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public int ScrollX { get; private set; }
		public void ScrollTo(int x, int y) => ScrollX = x;
		public void SmoothScrollTo(int x, int y) => ScrollX = x;
	}

	[Register("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		public ProgressBar(Context context) : base(context) { }
		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		int progress;
		public int Max { get; set; } = 100;
		public virtual int Progress { get => progress; set { value = System.Math.Clamp(value, 0, Max); if (progress == value) return; progress = value; OnProgressChanged(false); } }
		internal virtual void OnProgressChanged(bool fromUser) { }
		public Drawable IndeterminateDrawable { get; set; }
		public Android.Content.Res.ColorStateList IndeterminateTintList { get; set; }
	}

	[Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
	public class SeekBar : ProgressBar
	{
		public SeekBar(Context context) : base(context) { }
		public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected SeekBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		internal override void OnProgressChanged(bool fromUser) => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
			public SeekBar SeekBar { get; } public int Progress { get; } public bool FromUser { get; }
		}
	}

	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}
}
