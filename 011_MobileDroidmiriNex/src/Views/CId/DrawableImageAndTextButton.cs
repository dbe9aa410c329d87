/*
 * Builds a compound button from an inflated layout that holds an image, a title text and an inner
 * view that takes the taps. The constructor reads the XML attributes, inflates the layout into
 * itself and then fills the children. Setup must come after inflation because every child is found
 * by id. While the control is attached, a tap on the inner view is forwarded to this view's own
 * click handling.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using System;

namespace Mobile.Droid.miriNex.Views.CId
{
	/// <summary>
	/// Register gives the class a Java name, so layouts can declare it by that name.
	/// </summary>
	[Register("ctrader.DrawableImageAndTextButton")]
	public class DrawableImageAndTextButton : LinearLayout
	{
		private int _backgroundDrawableId;
		private int _drawableId;
		private string _text;
		private int _textAppearanceId;

		public DrawableImageAndTextButton(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			ReadAttributes(context, attrs);
			// Passing attachToRoot as true adds the inflated children directly to this
			// LinearLayout, which makes them reachable through FindViewById on it.
			LayoutInflater.From(context).Inflate(Resource.Layout.control_button_with_icon, this, true);
			SetupControls(context);
		}

		public override bool Enabled
		{
			get => base.Enabled;
			set
			{
				base.Enabled = value;
				// Keeps the inner view in step with the outer one, because the inner view is the
				// one that receives taps.
				ConstraintLayout.Enabled = value;
			}
		}

		public string Text
		{
			[UsedImplicitly]
			get => TextView.Text;
			set => TextView.Text = value;
		}

		private void ReadAttributes(Context context, IAttributeSet attrs)
		{
			using var typedArrayScope = context.ObtainUnsortedStyledAttributes(attrs, new[]
			{
				Android.Resource.Attribute.Src,
				Android.Resource.Attribute.Text,
				2130903176,
				Android.Resource.Attribute.TextAppearance
			});

			// Each value is read by its position in the returned array, and GetResourceId gives 0
			// when an attribute is absent.
			_drawableId = typedArrayScope.GetResourceId(1, 0);
			_text = typedArrayScope.GetText(2);
			_backgroundDrawableId = typedArrayScope.GetResourceId(3, 0);
			_textAppearanceId = typedArrayScope.GetResourceId(0, 0);
		}

		private void SetupControls(Context context)
		{
			ImageView.SetImageDrawable(GetImageDrawable(context));
			TextView.Text = _text;
			TextView.SetTextAppearanceCompat(TextView.Context.NotNull(), _textAppearanceId);

			// An id of 0 means no background attribute was given, so the layout's own background
			// stays.
			if (_backgroundDrawableId != 0)
			{
				ConstraintLayout.SetBackgroundResource(_backgroundDrawableId);
			}
		}

		private Drawable GetImageDrawable(Context context)
		{
			return ContextCompat.GetDrawable(context, _drawableId);
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// Subscribed on attach and removed on detach, so a detached control holds no handler
			// and re-attaching does not add a second one.
			ConstraintLayout.Click += OnClick;
		}

		protected override void OnDetachedFromWindow()
		{
			ConstraintLayout.Click -= OnClick;
			base.OnDetachedFromWindow();
		}

		private void OnClick(object sender, EventArgs e)
		{
			// PerformClick runs the listeners registered on this outer view, so callers can
			// subscribe here and not on the inner view.
			PerformClick();
		}

		/// <summary>
		/// The three child properties search by id on every access and cache nothing.
		/// </summary>
		private TextView TextView => FindViewById<TextView>(Resource.Id.titleText);

		private View ConstraintLayout => FindViewById<View>(Resource.Id.constraint_layout);

		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.small_image);
	}
}
