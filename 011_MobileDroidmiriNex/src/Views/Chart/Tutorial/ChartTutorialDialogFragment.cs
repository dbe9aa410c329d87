/*
 * Hosts the chart tutorial slides in a ViewPager2 with dot tabs and previous, next-or-done and
 * skip-or-done buttons. The adapter is created when the fragment attaches; once the layout exists
 * it is connected to the pager and a tab mediator, and it is reconnected whenever the binding
 * context's data changes. Bindings feed the adapter the slides once and keep the selected slide,
 * button texts and button visibility in sync with the tutorial view model. In landscape the dialog
 * is resized on resume.
 */
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;
using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using JetBrains.Annotations;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.DeviceOrientation;
using Mobile.Droid.ViewModels.Chart;
using Google.Android.Material.Tabs;

namespace Mobile.Droid.miriNex.Views.Chart.Tutorial
{
    public sealed class ChartTutorialDialogFragment : BaseDialogFragment<IChartTutorialDialogFragmentViewModel>
    {
        #region ILayoutCreated

        protected override int LayoutId => Resource.Layout.chart_tutorial_layout;

        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseDialogFragment<IChartTutorialDialogFragmentViewModel>,
                IChartTutorialDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The slide list is bound OneTime, so later changes to Items do not reach the adapter;
            // the selected slide is bound OneWay so the view model can drive which page is shown.
            bindingSet
                .BindProperty(
                    Adapter,
                    v => v.Items,
                    vm => vm.ChartTutorialViewModel.Items,
                    bindMode: BindingMode.OneTime)
                .BindProperty(
                    Adapter,
                    v => v.SelectedChartTutorialSlideViewModel,
                    vm => vm.ChartTutorialViewModel.SelectedChartTutorialSlideViewModel,
                    bindMode: BindingMode.OneWay)
                .BindClickAndEnability(NextOrDoneButton, vm => vm.ChartTutorialViewModel.NextOrDoneCommand)
                .BindText(
                    NextOrDoneButton,
                    vm => vm.ChartTutorialViewModel.NextOrDoneButtonText)
                .BindClickAndEnability(PreviousButton, vm => vm.ChartTutorialViewModel.PreviousCommand)
                .BindProperty(
                    PreviousButton,
                    v => v.Visibility,
                    vm => vm.ChartTutorialViewModel.IsPreviousButtonVisible,
                    TrueToVisibleFalseToInvisibleConverter.Instance,
                    bindMode: BindingMode.OneWay)
                .BindClickAndEnability(SkipOrDoneButton, vm => vm.ChartTutorialViewModel.SkipOrDoneCommand)
                .BindProperty(
                    SkipOrDoneButton,
                    v => v.Visibility,
                    vm => vm.ChartTutorialViewModel.IsSkipOrDoneButtonVisible,
                    TrueToVisibleFalseToInvisibleConverter.Instance,
                    bindMode: BindingMode.OneWay);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The adapter is created here, before the layout exists, so it is already available
            // when the bindings and ConnectAdapterAndViewPager run.
            Adapter = new ChartTutorialRecyclerViewAdapter();
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            ConnectAdapterAndViewPager();

            // A new data context can bring a new tutorial view model, so the pager and tabs are
            // wired up again; the handler is removed in OnLayoutDestroy.
            BindingContext.DataContextChanged += ReconnectAdapterAndViewpagerOnDataContextChanged;
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // Only landscape triggers the resize on each resume; portrait keeps the dialog's
            // default size.
            if (_deviceOrientationProvider.Orientation == DeviceOrientation.Landscape)
            {
                this.SetMaxAvailableSize();
            }
        }

        private void ReconnectAdapterAndViewpagerOnDataContextChanged(object sender, System.EventArgs e)
        {
            ConnectAdapterAndViewPager();
        }
        
        private void ConnectAdapterAndViewPager()
        {
            // Both views come from FindViewById, so wiring is skipped until the layout holds them.
            if (ViewPager2 == null || TabLayout == null)
            {
                return;
            }
            
            ViewPager2.Adapter = Adapter;
            if (Adapter != null)
            {
                // The adapter receives a reference to the pager, presumably so it can change the
                // current page when the selected slide changes.
                Adapter.ViewPager2 = ViewPager2;
            }
            
            // Each call attaches a new mediator that builds one tab per adapter page using the
            // chart tutorial tab strategy.
            new TabLayoutMediator(TabLayout, ViewPager2, new ChartTutorialTabConfigurationStrategy()).Attach();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            PreviousButton.Text = MobileStrings.Previous;
            // The skip-or-done caption starts as the localized "skip" text; the next-or-done
            // caption comes from its text binding instead.
            SkipOrDoneButton.Text = MobileStrings.Skip;
        }
        
        protected override void OnLayoutDestroy()
        {
            // Removed before the base teardown so the handler does not run against a destroyed
            // layout.
            BindingContext.DataContextChanged -= ReconnectAdapterAndViewpagerOnDataContextChanged;
            base.OnLayoutDestroy();
        }
        #endregion

        #region View

        [UsedImplicitly]
        public ChartTutorialRecyclerViewAdapter Adapter { get; set; }
        
        private ViewPager2 ViewPager2 => FindViewById<ViewPager2>(Resource.Id.view_pager);
        private TabLayout TabLayout => FindViewById<TabLayout>(Resource.Id.tabdots);
        private Button SkipOrDoneButton => FindViewById<Button>(Resource.Id.skip_or_done_button);
        private Button PreviousButton => FindViewById<Button>(Resource.Id.previous_button);
        private Button NextOrDoneButton => FindViewById<Button>(Resource.Id.next_or_done_button);

        #endregion

        #region Private

        /// <summary>
        /// Resolved once when the fragment is constructed, through the root resolver.
        /// </summary>
        private readonly IDeviceOrientationProvider _deviceOrientationProvider = RootResolver.Instance.Resolve<IDeviceOrientationProvider>();
        
        #endregion
    }
}
