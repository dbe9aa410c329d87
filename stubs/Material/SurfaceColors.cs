// Stand-in for Google's Material Components for Android: SurfaceColors, the surface colour of each
// elevation level (the theme's colorSurface with the colorPrimary overlay of that elevation).
using System;
using Android.Content;

namespace Google.Android.Material.Color
{
	public sealed class SurfaceColors : Java.Lang.Object
	{
		readonly float elevationDp;
		SurfaceColors(float elevationDp) { this.elevationDp = elevationDp; }

		public static SurfaceColors Surface0 { get; } = new(0);
		public static SurfaceColors Surface1 { get; } = new(1);
		public static SurfaceColors Surface2 { get; } = new(3);
		public static SurfaceColors Surface3 { get; } = new(6);
		public static SurfaceColors Surface4 { get; } = new(8);
		public static SurfaceColors Surface5 { get; } = new(12);

		/// <summary>colorSurface with colorPrimary laid over it at the overlay alpha of the elevation ((4.5 ln(dp + 1) + 2) %).</summary>
		public int GetColor(Context context)
		{
			int Attr(string name) => context.Resources.GetIdentifier(name, "attr", context.PackageName);
			var surface = MaterialColors.GetColor(context, Attr("colorSurface"), unchecked((int)0xFFFFFFFF));
			if (elevationDp <= 0) return surface;
			var primary = MaterialColors.GetColor(context, Attr("colorPrimary"), surface);
			var alpha = (4.5f * (float)Math.Log(elevationDp + 1) + 2f) / 100f;
			int Mix(int shift) => (int)Math.Round(((surface >> shift) & 0xFF) * (1 - alpha) + ((primary >> shift) & 0xFF) * alpha);
			return unchecked((int)0xFF000000) | Mix(16) << 16 | Mix(8) << 8 | Mix(0);
		}
	}
}
