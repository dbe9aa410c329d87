// Stand-in for Mono.Android (Android.Graphics.PointF): a point with float coordinates.
namespace Android.Graphics
{
	public class PointF : Java.Lang.Object
	{
		public PointF()
		{
		}

		public PointF(float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X;
		public float Y;
	}
}
