using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;

namespace Mobile.ViewModels.FluidOnBoardingRibbon
{
    /// <summary>
    /// The ribbon of a page: shown while there is an on-boarding step to show. The steps follow the user's account
    /// set-up, whose services are not in the build yet: no step is shown.
    /// </summary>
    [Export(typeof(IFluidOnBoardingRibbonViewModel), InstanceKind.PerDependency)]
    public class FluidOnBoardingRibbonViewModel : NotifyPropertyChangedBase, IFluidOnBoardingRibbonViewModel
    {
        public IFluidOnBoardingItemViewModel CurrentViewModel => null;

        public bool IsRibbonVisible => CurrentViewModel != null;
    }
}
