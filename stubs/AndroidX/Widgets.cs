// Stand-in for AndroidX (ConstraintLayout, AppCompat widgets, ViewPager2): layouts of the in-memory
// view tree. Constraints are not solved: children get the parent's bounds.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.ConstraintLayout.Widget
{
	[Register("androidx/constraintlayout/widget/ConstraintLayout", DoNotGenerateAcw = true)]
	public partial class ConstraintLayout : ViewGroup
	{
		public ConstraintLayout(Context context) : base(context) { }
		public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// defStyleAttr is ignored here and in the AppCompat constructors below, unlike AndroidX,
		/// which passes it to the base constructor.
		/// </summary>
		public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace AndroidX.AppCompat.Widget
{
	[Register("androidx/appcompat/widget/AppCompatButton", DoNotGenerateAcw = true)]
	public class AppCompatButton : Button
	{
		public AppCompatButton(Context context) : base(context) { }
		public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AppCompatButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("androidx/appcompat/widget/AppCompatTextView", DoNotGenerateAcw = true)]
	public class AppCompatTextView : TextView
	{
		public AppCompatTextView(Context context) : base(context) { }
		public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("androidx/appcompat/widget/AppCompatEditText", DoNotGenerateAcw = true)]
	public class AppCompatEditText : EditText
	{
		public AppCompatEditText(Context context) : base(context) { }
		public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AppCompatEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("androidx/appcompat/widget/AppCompatImageButton", DoNotGenerateAcw = true)]
	public class AppCompatImageButton : ImageButton
	{
		public AppCompatImageButton(Context context) : base(context, null) { }
		public AppCompatImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AppCompatImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected AppCompatImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	[Register("androidx/appcompat/widget/AppCompatImageView", DoNotGenerateAcw = true)]
	public class AppCompatImageView : ImageView
	{
		public AppCompatImageView(Context context) : base(context) { }
		public AppCompatImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public AppCompatImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected AppCompatImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

}

namespace AndroidX.ViewPager2.Widget
{
	[Register("androidx/viewpager2/widget/ViewPager2", DoNotGenerateAcw = true)]
	public sealed partial class ViewPager2 : ViewGroup
	{
		readonly RecyclerView.Widget.RecyclerView mRecyclerView;
		public ViewPager2(Context context) : this(context, null) { }
		public ViewPager2(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			mRecyclerView = new RecyclerView.Widget.RecyclerView(context);
			// Unlike AndroidX, which also attaches a pager snap helper to this RecyclerView, the
			// stub adds only the RecyclerView with a horizontal LinearLayoutManager.
			mRecyclerView.SetLayoutManager(new RecyclerView.Widget.LinearLayoutManager(context, RecyclerView.Widget.LinearLayoutManager.Horizontal, false));
			AddView(mRecyclerView);
		}
	}
}

namespace AndroidX.Core.Content
{
	public static class ContextCompat
	{
		public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => context.GetDrawable(id);
		/// <summary>A colour of the app's Resources/values (or android.R's black, white, transparent).</summary>
		public static int GetColor(Context context, int id) => context.Resources.GetColor(id, null);
		/// <summary>
		/// Wraps a single colour, unlike AndroidX, which loads the resource's whole state list.
		/// </summary>
		public static Android.Content.Res.ColorStateList GetColorStateList(Context context, int id) => Android.Content.Res.ColorStateList.ValueOf(new Android.Graphics.Color(GetColor(context, id)));
		/// <summary>The host grants no runtime permission.</summary>
		public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
	}
}

namespace AndroidX.Lifecycle
{
	public interface ILifecycleOwner : IJavaObject { Lifecycle Lifecycle { get; } }
	/// <summary>
	/// Empty here, unlike AndroidX, whose Lifecycle has observers and a current state.
	/// </summary>
	public abstract class Lifecycle : Java.Lang.Object { }
}


