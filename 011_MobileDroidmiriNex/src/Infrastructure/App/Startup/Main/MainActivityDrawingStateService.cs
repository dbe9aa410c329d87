/*
 * Holds a settable flag for whether the main activity may draw.
 */
namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class MainActivityDrawingStateService : IMainActivityDrawingStateService
    {
        public bool IsDrawEnabled { get; set; }
    }
}
