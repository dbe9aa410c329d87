/*
 * Renders one performance measure as a list row, used by the startup-performance tab lists and by
 * the inner-measures list of the details view. The holder binds title, kind, level, elapsed time
 * and thread to its IPerformanceMeasureViewModel. It ties the Details button to
 * ShowDetailsCommand, and Localize sets the fixed English labels.
 */
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup;

public class PerformanceMeasureViewHolder : BaseRecyclerViewHolder<IPerformanceMeasureViewModel>
{
    /// <summary>
    /// Hands the row view and binding context straight to the base; the creator lambdas passed to
    /// SetViewHolderCreator call this constructor for each row.
    /// </summary>
    public PerformanceMeasureViewHolder(Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private TextView KindTitleTextView => FindViewById<TextView>(2131233609);
    private TextView KindValueTextView => FindViewById<TextView>(2131233610);
    private TextView LevelTitleTextView => FindViewById<TextView>(2131233611);

    private TextView LevelValueTextView => FindViewById<TextView>(2131233612);

    private TextView TitleTextView => FindViewById<TextView>(2131233615);
    private TextView ElapsedTimeTitleTextView => FindViewById<TextView>(2131233607);
    private TextView ElapsedTimeValueTextView => FindViewById<TextView>(2131233608);
    private TextView ThreadTitleTextView => FindViewById<TextView>(2131233613);
    private TextView ThreadValueTextView => FindViewById<TextView>(2131233614);
    private Button ShowDetailsButton => FindViewById<Button>(2131233606);

    /// <summary>
    /// Kind and LevelWithChildren go through ObjectToStringConverter, while the title, elapsed time
    /// and thread are bound as given. BindClickAndEnability ties the Details button to
    /// ShowDetailsCommand for both its click and its enabled state.
    /// </summary>
    protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IPerformanceMeasureViewModel>, IPerformanceMeasureViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);
        // ReSharper disable All

        bindingSet.BindText(TitleTextView, model => model.Title)
                  .BindText(KindValueTextView, model => model.Kind, ObjectToStringConverter.Instance)
                  .BindText(LevelValueTextView, model => model.LevelWithChildren, ObjectToStringConverter.Instance)
                  .BindText(ElapsedTimeValueTextView, model => model.TotalElapsedTimeFormatted)
                  .BindText(ThreadValueTextView, model => model.Thread)
                  .BindClickAndEnability(ShowDetailsButton, model => model.ShowDetailsCommand);

        // ReSharper restore All
    }

    /// <summary>
    /// Sets only the label texts and the button caption after the base call; TitleTextView gets no
    /// fixed text here because its content comes from the bound Title.
    /// </summary>
    protected override void Localize(Android.Views.View view)
    {
        base.Localize(view);

        ShowDetailsButton.Text = "Details";
        ElapsedTimeTitleTextView.Text = "Elapsed";
        LevelTitleTextView.Text = "Level";
        KindTitleTextView.Text = "Kind";
        ThreadTitleTextView.Text = "Thread";
    }
}
