// Stand-in for AndroidX.Core's TextViewCompat: text appearance set on the text view as on new Android versions.
using Android.Widget;

namespace AndroidX.Core.Widget
{
	public static class TextViewCompat
	{
		public static void SetTextAppearance(TextView textView, int resId) => textView.SetTextAppearance(resId);
	}
}
