using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>The balance strip's bonuses page: the account's bonuses come from the trading server, which the build has not.</summary>
    [Export(typeof(IBonusesPageViewModel), InstanceKind.PerDependency)]
    public class BonusesPageViewModel : NotifyPropertyChangedBase, IBonusesPageViewModel
    {
        public string TotalBonus => string.Empty;
        public string ActiveBonus => string.Empty;
        public string Converted => string.Empty;
        public string Ratio => string.Empty;
    }
}
