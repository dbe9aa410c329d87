// Stand-in for AndroidX AppCompat's AndroidX.AppCompat.Widget.AppCompatCheckBox.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
	[Register("androidx/appcompat/widget/AppCompatCheckBox", DoNotGenerateAcw = true)]
	public class AppCompatCheckBox : CheckBox
	{
		/// <summary>
		/// AndroidX also has (context) and (context, attrs, defStyleAttr) constructors; this stub
		/// has neither.
		/// </summary>
		public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected AppCompatCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
