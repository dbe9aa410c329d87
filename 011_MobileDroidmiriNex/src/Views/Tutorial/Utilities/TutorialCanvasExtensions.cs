namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
	/// <summary>
	/// Sizes in dp, converted to pixels before drawing.
	/// </summary>
	public static class TutorialCanvasExtensions
	{
		private const int MainLineWidthInDp = 4;
		private const int AuraWidthInPixelsInDp = 12;
	}
}
