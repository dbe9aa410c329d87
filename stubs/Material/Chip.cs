// Stand-in for Material's Google.Android.Material.Chip.Chip: a checkable compact button.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Google.Android.Material.Chip
{
	[Register("com/google/android/material/chip/Chip", DoNotGenerateAcw = true)]
	public class Chip : AndroidX.AppCompat.Widget.AppCompatCheckBox
	{
		/// <summary>
		/// No context-only constructor here, unlike Material's Chip.
		/// </summary>
		public Chip(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected Chip(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
