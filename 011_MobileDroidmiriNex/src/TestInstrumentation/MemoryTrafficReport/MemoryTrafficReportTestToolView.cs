/*
 * Has an empty body and only links the memory traffic report view model to
 * BaseFullScreenTabbedFragment, so all of its layout and tab handling comes from that base class.
 */
using Android.Content;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficReportTestToolView : BaseFullScreenTabbedFragment<IMemoryTrafficReportTestToolViewModel>
    {
    }
}
