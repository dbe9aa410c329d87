using System.ComponentModel;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;

namespace Mobile.ViewModels.FluidOnBoardingRibbon
{
    /// <summary>
    /// The on-boarding ribbon shown above a page's content while there are on-boarding steps to show.
    /// </summary>
    public interface IFluidOnBoardingRibbonViewModel : INotifyPropertyChanged
    {
        bool IsRibbonVisible { get; }

        /// <summary>The step shown now, else null.</summary>
        IFluidOnBoardingItemViewModel CurrentViewModel { get; }
    }
}
