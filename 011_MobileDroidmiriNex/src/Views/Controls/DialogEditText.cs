using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// Text field whose value is chosen in a dialog: typing is off and a tap opens the dialog
	/// (OnClick), titled DialogTitle.
	/// </summary>
	public abstract class DialogEditText : EditText
	{
		protected DialogEditText(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Init();
		}

		protected DialogEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Init();
		}

		public string DialogTitle { get; set; }

		private void Init()
		{
			Focusable = false;
			Click += OnClick;
		}

		protected abstract void OnClick(object sender, EventArgs e);
	}
}
