/*
 * Shows one performance measure in full. The fragment binds labelled value fields to the nested
 * MeasureViewModel and to the details view model's own timings and backtrace. It lists any inner
 * measures in a recycler whose rows reuse PerformanceMeasureViewHolder. CreateBindings wires the
 * views to the view model, and Localize fills the fixed title labels in English. The
 * inner-measures list, its title and the inner-measures time row are all shown or hidden by the
 * same HasInnerMeasures value.
 */
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup;

public class PerformanceMeasureDetailsView : BaseFullScreenFragment<IPerformanceMeasureDetailsViewModel>
{
    /// <summary>
    /// Each view property is expression-bodied, so FindViewById runs again on every access and
    /// nothing is cached. The fields come in Title/Value pairs: the Title view gets fixed text in
    /// Localize, and the Value view is filled by a binding in CreateBindings.
    /// </summary>
    private TextView LevelTitleTextView => FindViewById<TextView>(2131233599);

    private TextView LevelValueTextView => FindViewById<TextView>(2131233600);
    private TextView KindTitleTextView => FindViewById<TextView>(2131233597);
    private TextView KindValueTextView => FindViewById<TextView>(2131233598);
    private TextView ElapsedTimeTitleTextView => FindViewById<TextView>(2131233591);
    private TextView ElapsedTimeValueTextView => FindViewById<TextView>(2131233592);
    private TextView BacktraceTitleTextView => FindViewById<TextView>(2131233589);

    private TextView BackTraceValueTextView => FindViewById<TextView>(2131233588);

    private TextView ThreadTitleTextView => FindViewById<TextView>(2131233603);
    private TextView ThreadValueTextView => FindViewById<TextView>(2131233604);
    private TextView OwnTimeTitleTextView => FindViewById<TextView>(2131233601);
    private TextView OwnTimeValueTextView => FindViewById<TextView>(2131233602);
    private TextView InnerMeasuresTimeTitleTextView => FindViewById<TextView>(2131233595);
    private TextView InnerMeasuresTimeValueTextView => FindViewById<TextView>(2131233596);
    private DecoratedRecyclerView InnerMeasuresRecyclerView => FindViewById<DecoratedRecyclerView>(2131233594);
    private TextView InnerMeasuresRecyclerTitleTextView => FindViewById<TextView>(2131233593);

    protected override int LayoutId => 2131427944;

    /// <summary>
    /// Calls the base first, then sets up row creation for the inner-measures list, then chains the
    /// bindings. Kind and LevelWithChildren pass through ObjectToStringConverter, so they need not
    /// be strings; the other text bindings take their values as given. Kind, level, elapsed time
    /// and thread come from model.MeasureViewModel, while own time, inner-measures time, backtrace
    /// and the inner list come from the details view model itself.
    /// </summary>
    protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IPerformanceMeasureDetailsViewModel>, IPerformanceMeasureDetailsViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Inner-measure rows use the same PerformanceMeasureViewHolder as the tab lists, so each
        // inner measure appears as the same summary card, with its own Details button bound to
        // that measure's ShowDetailsCommand.
        InnerMeasuresRecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

        // ReSharper disable All

        bindingSet
            .BindText(KindValueTextView, model => model.MeasureViewModel.Kind, ObjectToStringConverter.Instance)
            .BindText(LevelValueTextView, model => model.MeasureViewModel.LevelWithChildren, ObjectToStringConverter.Instance)
            .BindText(ElapsedTimeValueTextView, model => model.MeasureViewModel.TotalElapsedTimeFormatted)
            .BindText(ThreadValueTextView, model => model.MeasureViewModel.Thread)
            .BindText(OwnTimeValueTextView, model => model.OwnTimeFormatted)
            .BindText(InnerMeasuresTimeValueTextView, model => model.InnerMeasuresTimeFormatted)
            .BindVisibility(InnerMeasuresRecyclerView, model => model.HasInnerMeasures)
            .BindVisibility(InnerMeasuresRecyclerTitleTextView, model => model.HasInnerMeasures)
            .BindText(BackTraceValueTextView, model => model.Backtrace)
            .BindItemsSource(InnerMeasuresRecyclerView, vm => vm.InnerMeasureViewModels)
            .BindVisibility(InnerMeasuresTimeTitleTextView, model => model.HasInnerMeasures)
            .BindVisibility(InnerMeasuresTimeValueTextView, model => model.HasInnerMeasures);

        // ReSharper restore All
    }

    /// <summary>
    /// Sets the fixed English titles after the base call; only the title views are touched, and the
    /// value views are left to the bindings.
    /// </summary>
    protected override void Localize(Android.Views.View view)
    {
        base.Localize(view);

        ElapsedTimeTitleTextView.Text = "Elapsed";
        LevelTitleTextView.Text = "Level";
        KindTitleTextView.Text = "Kind";
        ThreadTitleTextView.Text = "Thread";
        OwnTimeTitleTextView.Text = "Own Time";
        InnerMeasuresTimeTitleTextView.Text = "Inner Measures Time";
        BacktraceTitleTextView.Text = "Backtrace";
        InnerMeasuresRecyclerTitleTextView.Text = "Inner Measures";
    }
}
