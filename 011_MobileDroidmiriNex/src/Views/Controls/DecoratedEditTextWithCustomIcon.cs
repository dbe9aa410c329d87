using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Content;
using Mobile.Droid.miriNex.Views.Extensions;
using static Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Controls
{
	/// <summary>
	/// Text field with an icon of its own at its start (the icon attribute of the layout). The icon
	/// is tinted blue while the field has focus and in the surface colour otherwise, unless the layout
	/// turns that off.
	/// </summary>
	public class DecoratedEditTextWithCustomIcon : DecoratedEditText
	{
		private int _iconResourceId;
		private bool _changeIconColorOnFocus = true;

		protected DecoratedEditTextWithCustomIcon(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public DecoratedEditTextWithCustomIcon(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			UpdateIconState(false);
		}

		/// <summary>
		/// Positions in the array from GetAttributes (the two icon attributes come first after the
		/// capitalisation flag, as the styleable sorts them).
		/// </summary>
		protected override int TextStartPaddingIndex => 6;
		protected override int TextTopPaddingIndex => 7;
		protected override int TextEndPaddingIndex => 4;
		protected override int TextBottomPaddingIndex => 3;
		protected override int TextSizeIndex => 5;
		protected override int AutoCapitalizeSentencesIndex => 0;

		protected override int[] GetAttributes() =>
		[
			2130904193,
			2130904194,
			2130904177,
			2130904174,
			2130904192,
			2130903111,
			2130903595,
			2130903221
		];

		protected override void FillAttributes(TypedArray attributes)
		{
			base.FillAttributes(attributes);
			_iconResourceId = attributes.GetResourceId(2, 0);
			_changeIconColorOnFocus = attributes.GetBoolean(1, true);
		}

		protected override void OnFocusChange(object sender, FocusChangeEventArgs eventArgs)
		{
			base.OnFocusChange(sender, eventArgs);

			if (_changeIconColorOnFocus)
			{
				UpdateIconState(eventArgs.HasFocus);
			}
		}

		/// <summary>Shows the icon tinted in the given colour.</summary>
		protected virtual void UpdateIconState(Color iconColor)
		{
			var drawable = GetIconDrawable();
			drawable?.SetTint(iconColor);
			SetLeftDrawable(drawable);
		}

		/// <summary>The icon the layout names; none when it names none.</summary>
		protected virtual Drawable GetIconDrawable() =>
			_iconResourceId == 0 ? null : ContextCompat.GetDrawable(Context, _iconResourceId);

		protected void SetLeftDrawable(Drawable drawable)
		{
			var drawables = EditText.GetCompoundDrawables();
			EditText.SetCompoundDrawablesWithIntrinsicBounds(drawable, drawables[1], drawables[2], drawables[3]);
		}

		private void UpdateIconState(bool hasFocus)
		{
			var focusedColor = Color.ParseColor("#FF008CFF");
			var unfocusedColor = this.GetMaterialColor(Resource.Attribute.colorOnSurfaceUnitVariant);
			UpdateIconState(hasFocus ? focusedColor : unfocusedColor);
		}
	}
}
