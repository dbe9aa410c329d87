/*
 * Frame layout that inflates its own content into itself and exposes the inflated TextView's text
 * as Text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("mirinex.ClickableArea")]
	public sealed class ClickableArea : FrameLayout
	{
		public string? Text
		{
			get
			{
				// Children are looked up by id on every access; if the TextView is not found, Text
				// reads null and writes are ignored.
				return TextView?.Text;
			}
			set
			{
				if (TextView != null)
				{
					TextView.Text = value;
				}
			}
		}

		private TextView? TextView => FindViewById<TextView>(2131231746);

		private ImageView? ImageView => FindViewById<ImageView>(2131231745);

		public ClickableArea(Context context, IAttributeSet? attrs)
			: base(context, attrs)
		{
			LayoutInflater.From(base.Context)?.Inflate(2131427489, this, attachToRoot: true);
		}
	}
}
