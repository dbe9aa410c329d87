using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Services.FlingEffect;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// What all panels of one chart share: its data and its fling.
    /// </summary>
    public interface IChartContext
    {
        IFlingEffect FlingEffect { get; }

        IUIThreadDataManager UIThreadDataManager { get; }
    }
}
