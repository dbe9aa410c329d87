// Stand-in for AndroidX AppCompat's SwitchCompat: the platform switch (checked state and its listeners) under AppCompat's name.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
	[Register("androidx/appcompat/widget/SwitchCompat", DoNotGenerateAcw = true)]
	public class SwitchCompat : Switch
	{
		public SwitchCompat(Context context) : base(context, null) { }
		public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
