/*
 * Declares the full-screen tabbed host for the startup-performance view model; its body is empty,
 * so all of its behaviour comes from BaseFullScreenTabbedFragment.
 */
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup;

public class StartupPerformanceTestToolView : BaseFullScreenTabbedFragment<IStartupPerformanceTestToolViewModel>
{
}
