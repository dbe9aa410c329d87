/*
 * Holds a settable flag telling whether the main activity may draw.
 */
namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
	public interface IMainActivityDrawingStateService
	{
		bool IsDrawEnabled { get; set; }
	}
}
