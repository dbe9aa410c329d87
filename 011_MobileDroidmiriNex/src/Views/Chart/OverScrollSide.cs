/*
 * Which horizontal side of the chart is over-scrolled.
 */
namespace Mobile.Droid.miriNex.Views.Chart
{
	public enum OverScrollSide
	{
		Left,
		Right
	}
}
