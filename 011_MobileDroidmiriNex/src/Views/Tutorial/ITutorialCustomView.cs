namespace Mobile.Droid.miriNex.Views.Tutorial
{
	/// <summary>
	/// A view of the tutorial layer's own (a step or the start offer), as opposed to the screen's items it highlights.
	/// </summary>
	public interface ITutorialCustomView
	{
	}
}
