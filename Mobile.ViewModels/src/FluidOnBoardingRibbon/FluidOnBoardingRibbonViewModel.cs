using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;

namespace Mobile.ViewModels.FluidOnBoardingRibbon
{
    /// <summary>
    /// The ribbon of a page: shown while there is an on-boarding step to show. No code of the program makes a step
    /// (an IFluidOnBoardingItemViewModel), so the ribbon stays hidden.
    /// </summary>
    [Export(typeof(IFluidOnBoardingRibbonViewModel), InstanceKind.PerDependency)]
    public class FluidOnBoardingRibbonViewModel : NotifyPropertyChangedBase, IFluidOnBoardingRibbonViewModel
    {
        public IFluidOnBoardingItemViewModel CurrentViewModel => null;

        public bool IsRibbonVisible => CurrentViewModel != null;
    }
}
