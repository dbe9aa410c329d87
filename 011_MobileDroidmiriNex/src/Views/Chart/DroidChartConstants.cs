/*
 * Chart gesture thresholds in dp and milliseconds: minimum distance to scale, minimum distance and
 * velocity to fling, and fling animation time limits.
 */
namespace Mobile.Droid.miriNex.Views.Chart
{
	public static class DroidChartConstants
	{
		public const float MinDpDifferenceForScale = 100f;
		public const int MinXDpDifferenceForFling = 80;
		public const int MinXDpVelocityForFling = 300;
		public const int MaxFlingAnimationTimeMilliseconds = 1000;
		public const int FlingVelocityDpForMaxFlingAnimationTime = 500;
	}
}
