using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items
{
    /// <summary>
    /// One step of the on-boarding ribbon: its text and colour (a theme colour, else the custom colour string),
    /// what a tap does, and whether it can be closed.
    /// </summary>
    public interface IFluidOnBoardingItemViewModel : INotifyPropertyChanged
    {
        FluidOnboardingRibbonState State { get; }
        string Title { get; }
        string CustomColor { get; }
        FluidOnBoardingColor? Color { get; }
        bool IsCloseButtonVisible { get; }
        bool IsNavigationArrowVisible { get; }
        IMobileCommand TryToExecuteOnBoardingCommand { get; }
        IMobileCommand HideOnBoardingCommand { get; }
    }
}
