/*
 * Chart item drawn from DrawingArgs, with optional minimum height and width; ApplyResources
 * returns an item with Android resources applied.
 */
using Android.Content.Res;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Drawing
{
	public interface IDrawableItem
	{
		float? MinHeight { get; }

		float? Width { get; }

		void Draw(DrawingArgs args);

		IDrawableItem ApplyResources(Resources resources);
	}
}
