/*
 * Builds the memory monitor screen: it names its layout through LayoutId, labels the buttons and
 * the warning in fixed English text, and binds everything to an IMemoryMonitorViewModel. The chart
 * canvas receives four point series through bindings, and each assignment makes the canvas
 * recompute its ranges and redraw. Text views show counts and megabytes through one converter and
 * a format string each, and buttons are tied to view-model commands. The child-view properties
 * call FindViewById on every access, so they resolve only once the layout is in place.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.Memory;
using System;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.TestTools.Memory
{
    [Register("ctrader.MemoryMonitorView")]
    public class MemoryMonitorView : BindableView<MemoryMonitorView, IMemoryMonitorViewModel>
    {
        /// <summary>
        /// Each property looks its child up by id every time it is read, and nothing is cached.
        /// </summary>
        private TextView CustomValueTextView => FindViewById<TextView>(Resource.Id.CustomValueTextView);
        private TextView ManagedMemoryTextView => FindViewById<TextView>(Resource.Id.ManagedMemoryTextView);

        private TextView AllocatedCountTextView => FindViewById<TextView>(Resource.Id.AllocatedCountTextView);
        private TextView CollectedCountTextView => FindViewById<TextView>(Resource.Id.CollectedCountTextView);
        private TextView MemoryTrackingObjectsCountTextView => FindViewById<TextView>(Resource.Id.MemoryTrackingObjectsCountTextView);

        /// <summary>
        /// The property name and the resource id differ: this property maps to
        /// RecordingPlaceholderTextView.
        /// </summary>
        private TextView RecordingWarningTextView => FindViewById<TextView>(Resource.Id.RecordingPlaceholderTextView);

        private MemoryMonitorChartCanvasView MemoryMonitorChartCanvasView => FindViewById<MemoryMonitorChartCanvasView>(Resource.Id.MemoryMonitorChartCanvasView);

        private Button ResetTrafficButton => FindViewById<Button>(Resource.Id.ResetTrafficButton);

        private Button GCCollectButton => FindViewById<Button>(Resource.Id.GCCollectButton);

        private Button ReportButton => FindViewById<Button>(Resource.Id.ReportButton);

        private ImageButton ToggleRecordingImageButton => FindViewById<ImageButton>(Resource.Id.RecordToggleButton);

        private Button Remove10TicksFromMemoryTrackingObjectsDataButton => FindViewById<Button>(Resource.Id.Remove10TicksFromMemoryTrackingObjectsDataButton);

        protected override int LayoutId => Resource.Layout.TestTools_MemoryMonitorView;

        public MemoryMonitorView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void Localize()
        {
            base.Localize();

            ResetTrafficButton.Text = "Reset Traffic";
            GCCollectButton.Text = "GC.Collect";
            ReportButton.Text = "Report";
            Remove10TicksFromMemoryTrackingObjectsDataButton.Text = "<< 10 sec";

            // Shown only while the view model reports that recording is on, through the visibility
            // binding in CreateBindings.
            RecordingWarningTextView.Text = "WARNING" + Environment.NewLine + "Memory Traffic Recording Session is in progress" + Environment.NewLine + "It may DRAMATICALLY slow down the application";
        }

        protected override void ApplyStyles()
        {
            ManagedMemoryTextView.SetTextColor(Color.Black);
            AllocatedCountTextView.SetTextColor(Color.Black);
            CollectedCountTextView.SetTextColor(Color.Black);
            // Hidden here even though CreateBindings still binds its text, so the value updates
            // while the view stays Gone.
            CustomValueTextView.Visibility = ViewStates.Gone;

            base.ApplyStyles();
        }

        protected override void CreateBindings(BindingDescriptionSet<MemoryMonitorView, IMemoryMonitorViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Each of these four bindings assigns a list to a canvas property whose setter
            // recalculates the ranges and invalidates. The allocations range needs both the
            // allocated and the collected lists to be set.
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.MemoryTrackingObjectsPoints, vm => vm.MemoryTrackingObjectsChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.AllocatedObjectsPoints, vm => vm.MemoryTrackingObjectsAllocatedPerPeriodChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.CollectedObjectsPoints, vm => vm.MemoryTrackingObjectsCollectedPerPeriodChartPoints);
            bindingSet.BindProperty(MemoryMonitorChartCanvasView, v => v.ManagedMemoryUsedPoints, vm => vm.ManagedMemoryUsedChartPoints);

            // The converter's output fills {0} in the format string, so the count appears inside
            // MTO(...).
            bindingSet.BindText(MemoryTrackingObjectsCountTextView, vm => vm.MemoryTrackingObjectsCount, ValueToFormattedStringOrDashConverter.Instance, "MTO({0})");

            bindingSet.BindVisibility(RecordingWarningTextView, vm => vm.IsRecording);
            // Each button is tied to its command for both clicks and enabled state.
            bindingSet.BindClickAndEnability(ResetTrafficButton, vm => vm.ResetTrafficStatisticsCommand);
            bindingSet.BindClickAndEnability(GCCollectButton, vm => vm.CollectGarbageCommand);
            bindingSet.BindClickAndEnability(Remove10TicksFromMemoryTrackingObjectsDataButton, vm => vm.Remove10TicksFromMemoryTrackingObjectsDataCommand);
            bindingSet.BindClickAndEnability(ReportButton, vm => vm.OpenReportCommand);
            bindingSet.BindClickAndEnability(ToggleRecordingImageButton, vm => vm.ToggleRecordingCommand);
            bindingSet.BindText(CustomValueTextView, vm => vm.CustomValue, ValueToFormattedStringOrDashConverter.Instance, "({0})");
            bindingSet.BindText(ManagedMemoryTextView, vm => vm.ManagedMegabytes, ValueToFormattedStringOrDashConverter.Instance, "Managed {0}MB");
            bindingSet.BindText(AllocatedCountTextView, vm => vm.AllocatedCount, ValueToFormattedStringOrDashConverter.Instance, "Allocated({0})");
            bindingSet.BindText(CollectedCountTextView, vm => vm.CollectedCount, ValueToFormattedStringOrDashConverter.Instance, "Collected({0})");
        }
    }
}
