// Stand-in for Material's Google.Android.Material.Internal.FlowLayout (children in rows, wrapped) and
// Google.Android.Material.TextView.MaterialTextView.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Internal
{
	[Register("com/google/android/material/internal/FlowLayout", DoNotGenerateAcw = true)]
	public class FlowLayout : ViewGroup
	{
		public FlowLayout(Context context) : base(context) { }
		public FlowLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected FlowLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// These are only stored: children are not wrapped into rows here, unlike Material, which
		/// places them using these spacings.
		/// </summary>
		public virtual bool Singleline { get; set; }
		public int ItemSpacing { get; set; }
		public int LineSpacing { get; set; }
	}
}

namespace Google.Android.Material.TextView
{
	[Register("com/google/android/material/textview/MaterialTextView", DoNotGenerateAcw = true)]
	public class MaterialTextView : global::Android.Widget.TextView
	{
		public MaterialTextView(Context context) : base(context) { }
		public MaterialTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected MaterialTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
