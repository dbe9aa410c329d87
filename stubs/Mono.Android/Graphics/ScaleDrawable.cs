// Stand-in for Mono.Android's Android.Graphics.Drawables.ScaleDrawable: a drawable shown scaled by its level (nothing is drawn).
namespace Android.Graphics.Drawables
{
	public class ScaleDrawable : Drawable
	{
		public ScaleDrawable(Drawable drawable, Android.Views.GravityFlags gravity, float scaleWidth, float scaleHeight)
		{
			Drawable = drawable; Gravity = gravity; ScaleWidth = scaleWidth; ScaleHeight = scaleHeight;
		}
		public Drawable Drawable { get; }
		public Android.Views.GravityFlags Gravity { get; }
		public float ScaleWidth { get; }
		public float ScaleHeight { get; }
	}
}
