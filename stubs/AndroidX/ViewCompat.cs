// Stand-in for AndroidX.Core's ViewCompat and PathInterpolatorCompat: the in-memory host runs no nested scrolls, padding
// goes to the view; the path interpolator is the cubic Bezier curve from (0,0) to (1,1) through the two control points.
using System;
using Android.Views.Animations;

// Stand-in for AndroidX Core (androidx.core.view.ViewCompat): the compatibility helpers the app calls, done on the host's views.
namespace AndroidX.Core.View
{
	public static class ViewCompat
	{
		/// <summary>The host scrolls at once (no fling or nested scroll runs), so there is nothing to stop.</summary>
		public static void StopNestedScroll(Android.Views.View view) { }

		public static void SetPaddingRelative(Android.Views.View view, int start, int top, int end, int bottom) => view.SetPaddingRelative(start, top, end, bottom);
	}
}

namespace AndroidX.Core.View.Animation
{
	public static class PathInterpolatorCompat
	{
		public static IInterpolator Create(float controlX1, float controlY1, float controlX2, float controlY2) =>
			new CubicInterpolator(controlX1, controlY1, controlX2, controlY2);

		private sealed class CubicInterpolator : Java.Lang.Object, IInterpolator
		{
			private readonly float _x1, _y1, _x2, _y2;
			public CubicInterpolator(float x1, float y1, float x2, float y2) { _x1 = x1; _y1 = y1; _x2 = x2; _y2 = y2; }

			private static float Bezier(float t, float p1, float p2) => 3 * (1 - t) * (1 - t) * t * p1 + 3 * (1 - t) * t * t * p2 + t * t * t;

			/// <summary>Finds the curve's t for x = input by bisection, then gives y at that t.</summary>
			public float GetInterpolation(float input)
			{
				if (input <= 0) return 0;
				if (input >= 1) return 1;
				float lo = 0, hi = 1, t = input;
				for (int i = 0; i < 30; i++)
				{
					t = (lo + hi) / 2;
					if (Bezier(t, _x1, _x2) < input) lo = t; else hi = t;
				}
				return Bezier(t, _y1, _y2);
			}
		}
		public static void SetPaddingRelative(global::Android.Views.View view, int start, int top, int end, int bottom) => view.SetPaddingRelative(start, top, end, bottom);
	}
}
