// Stand-in for Google's Material Components for Android: text fields, switches, check boxes, cards, bottom sheets,
// bottom navigation and the alert dialog builder, holding their state in memory.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
	[Register("com/google/android/material/textfield/TextInputEditText", DoNotGenerateAcw = true)]
	public class TextInputEditText : AndroidX.AppCompat.Widget.AppCompatEditText
	{
		public TextInputEditText(Context context) : base(context) { }
		public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
		/// <summary>
		/// The style attribute is dropped here, where Material applies it.
		/// </summary>
		public TextInputEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.SwitchMaterial
{
	[Register("com/google/android/material/switchmaterial/SwitchMaterial", DoNotGenerateAcw = true)]
	public class SwitchMaterial : Switch
	{
		public SwitchMaterial(Context context) : base(context, null) { }
		public SwitchMaterial(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected SwitchMaterial(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.CheckBox
{
	[Register("com/google/android/material/checkbox/MaterialCheckBox", DoNotGenerateAcw = true)]
	public class MaterialCheckBox : global::Android.Widget.CheckBox
	{
		public MaterialCheckBox(Context context) : base(context, null) { }
		public MaterialCheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected MaterialCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public const int StateUnchecked = 0, StateChecked = 1, StateIndeterminate = 2;
		bool indeterminate;
		/// <summary>The tri-state: unchecked, checked, or indeterminate (not checked, shown with a dash); a click or Checked ends the indeterminate state.</summary>
		public int CheckedState
		{
			get => indeterminate ? StateIndeterminate : Checked ? StateChecked : StateUnchecked;
			set { Checked = value == StateChecked; indeterminate = value == StateIndeterminate; }
		}
		public override bool Checked { get => base.Checked; set { indeterminate = false; base.Checked = value; } }
	}
}

namespace Google.Android.Material.Card
{
	[Register("com/google/android/material/card/MaterialCardView", DoNotGenerateAcw = true)]
	public class MaterialCardView : FrameLayout
	{
		public MaterialCardView(Context context) : base(context) { }
		public MaterialCardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public MaterialCardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		protected MaterialCardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		/// <summary>
		/// This is a plain flag here; Material only changes it on a checkable, enabled card and
		/// tells its listeners.
		/// </summary>
		public bool Checked { get; set; }
		/// <summary>
		/// Radius and stroke are only stored here; nothing draws them, unlike Material.
		/// </summary>
		public float Radius { get; set; }
		public int StrokeWidth { get; set; }
		public int StrokeColor { get; set; }
		public global::Android.Content.Res.ColorStateList StrokeColorStateList { get; private set; }
		public void SetStrokeColor(global::Android.Content.Res.ColorStateList strokeColor) { StrokeColorStateList = strokeColor; StrokeColor = strokeColor?.DefaultColor ?? 0; }
		public void SetCardBackgroundColor(int color) => SetBackgroundColor(new global::Android.Graphics.Color(color));
	}
}

namespace Google.Android.Material.BottomSheet
{
	/// <summary>A dialog fragment shown as a sheet at the bottom of the screen.</summary>
	[Register("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
	public class BottomSheetDialogFragment : AndroidX.AppCompat.App.AppCompatDialogFragment
	{
		public BottomSheetDialogFragment() { }
		protected BottomSheetDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace AndroidX.AppCompat.App
{
	[Register("androidx/appcompat/app/AppCompatDialogFragment", DoNotGenerateAcw = true)]
	public class AppCompatDialogFragment : AndroidX.Fragment.App.DialogFragment
	{
		public AppCompatDialogFragment() { }
		protected AppCompatDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}

namespace Google.Android.Material.BottomNavigation
{
	/// <summary>A bar of menu items; selecting one marks it and tells the listener.</summary>
	[Register("com/google/android/material/bottomnavigation/BottomNavigationView", DoNotGenerateAcw = true)]
	public class BottomNavigationView : FrameLayout
	{
		public BottomNavigationView(Context context) : base(context) { }
		public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		protected BottomNavigationView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public IMenu Menu { get; } = new global::Android.Views.Menu();
		public global::Android.Content.Res.ColorStateList ItemIconTintList { get; set; }
		public global::Android.Content.Res.ColorStateList ItemTextColor { get; set; }
		public int LabelVisibilityMode { get; set; } = -1;
		/// <summary>
		/// Setting this only stores the id: no menu item is marked and no listener is told, unlike
		/// Material, which selects the item.
		/// </summary>
		public int SelectedItemId { get; set; }
	}
}

namespace Google.Android.Material.Dialog
{
	[Register("com/google/android/material/dialog/MaterialAlertDialogBuilder", DoNotGenerateAcw = true)]
	public class MaterialAlertDialogBuilder : AndroidX.AppCompat.App.AlertDialog.Builder
	{
		public MaterialAlertDialogBuilder(Context context) : base(context) { }
		public override AndroidX.AppCompat.App.AlertDialog.Builder SetTitle(string value) { base.SetTitle(value); return this; }
		/// <summary>
		/// The theme overlay is dropped here, where Material applies it to the dialog.
		/// </summary>
		public MaterialAlertDialogBuilder(Context context, int overrideThemeResId) : base(context) { }
	}
}
