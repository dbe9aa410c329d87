// Stand-in for AndroidX.Core's TextViewCompat: text appearance set on the text view as on new Android versions.
using Android.Widget;

namespace AndroidX.Core.Widget
{
	public static class TextViewCompat
	{
		public static void SetTextAppearance(TextView textView, int resId) => textView.SetTextAppearance(resId);

		// Uniform auto-size: the host measures no text, so every text fits and takes the largest size of the range.
		public static void SetAutoSizeTextTypeUniformWithConfiguration(TextView textView, int autoSizeMinTextSize, int autoSizeMaxTextSize, int autoSizeStepGranularity, int unit)
		{
			if (autoSizeMinTextSize > autoSizeMaxTextSize || autoSizeStepGranularity <= 0)
				throw new Java.Lang.IllegalArgumentException("Invalid auto-size configuration");
			textView.SetTextSize((Android.Util.ComplexUnitType)unit, autoSizeMaxTextSize);
		}
	}
}
