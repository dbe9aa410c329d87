// Stand-in for Google's Material Components for Android: the text field and tab classes the app uses.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
	/// <summary>A frame around one EditText: the first EditText added becomes its field.</summary>
	[Register("com/google/android/material/textfield/TextInputLayout", DoNotGenerateAcw = true)]
	public class TextInputLayout : LinearLayout
	{
		public TextInputLayout(Context context) : base(context) { }
		public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public TextInputLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public EditText EditText { get; private set; }
		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params);
			if (EditText == null && child is EditText e) EditText = e;
		}
	}

}

namespace Google.Android.Material.Tabs
{
	[Register("com/google/android/material/tabs/TabLayout", DoNotGenerateAcw = true)]
	public class TabLayout : HorizontalScrollView
	{
		public TabLayout(Context context) : base(context) { }
		public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected TabLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public class Tab : Java.Lang.Object
		{
			public TabView View { get; internal set; }
		}

		public sealed class TabView : LinearLayout
		{
			public TabView(Context context) : base(context) { }
		}
	}

	public sealed class TabLayoutMediator : Java.Lang.Object
	{
		public interface ITabConfigurationStrategy : IJavaObject { void OnConfigureTab(TabLayout.Tab tab, int position); }
	}
}
