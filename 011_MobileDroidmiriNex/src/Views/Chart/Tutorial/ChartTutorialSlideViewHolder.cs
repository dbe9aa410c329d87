/*
 * Holds one tutorial slide view for the pager adapter and rebinds it by replacing the slide's
 * DataContext with the given view model.
 */
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.Droid.miriNex.Views.Chart.Tutorial;

public class ChartTutorialSlideViewHolder : RecyclerView.ViewHolder
{
    public ChartTutorialSlideViewHolder(ChartTutorialSlide chartTutorialSlide) : base(chartTutorialSlide)
    {
        _view = chartTutorialSlide;

        // ViewPager2 requires pages that fill it, so the slide takes the full parent width and
        // height.
        chartTutorialSlide.LayoutParameters = new ConstraintLayout.LayoutParams(ConstraintLayout.LayoutParams.MatchParent, ConstraintLayout.LayoutParams.MatchParent);
    }

    public void Bind(IChartTutorialSlideViewModel viewModel) => _view.DataContext = viewModel;

    private readonly IBindable<IChartTutorialSlideViewModel> _view;
}
