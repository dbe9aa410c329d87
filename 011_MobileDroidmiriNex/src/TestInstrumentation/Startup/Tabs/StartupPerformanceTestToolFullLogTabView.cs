/*
 * Shows the full startup-performance log as bound text, with a button tied to the command that
 * copies the full report to the clipboard.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup.Tabs;

public class StartupPerformanceTestToolFullLogTabView : TabFragment<IStartupPerformanceTestToolFullLogTabViewModel>
{
    protected override int LayoutId => 2131427943;
    private TextView FullLogContentView => FindViewById<TextView>(2131233585);
    private Button CopyToClipboardButton => FindViewById<Button>(2131233586);

    /// <summary>
    /// Binds the log text, then ties both the click and the enabled state of the copy button to
    /// CopyFullReportToClipboardCommand.
    /// </summary>
    protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IStartupPerformanceTestToolFullLogTabViewModel>, IStartupPerformanceTestToolFullLogTabViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // ReSharper disable All

        bindingSet.BindText(FullLogContentView, model => model.FullLog)
                  .BindClickAndEnability(CopyToClipboardButton, model => model.CopyFullReportToClipboardCommand);

        // ReSharper restore All
    }

    /// <summary>
    /// Unlike the other views here, this sets the button label before calling base.Localize, so
    /// whatever the base does runs after the label is set.
    /// </summary>
    protected override void Localize(View view)
    {
        CopyToClipboardButton.Text = "Copy to Clipboard";
        base.Localize(view);
    }
}
