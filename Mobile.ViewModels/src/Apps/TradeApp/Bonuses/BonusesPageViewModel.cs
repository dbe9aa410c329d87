using Common.Domain.Account;
using Common.Domain.User;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>
    /// The balance strip's bonuses page: the account's total bonus, the part of it that is active (no more
    /// than the cash equity), the part that is not, and the active part's share of the total.
    /// </summary>
    [Export(typeof(IBonusesPageViewModel), InstanceKind.PerDependency)]
    public class BonusesPageViewModel : AccountFiguresPageViewModel, IBonusesPageViewModel
    {
        public BonusesPageViewModel(ICurrentTraderAccountProvider currentTraderAccountProvider, AccountCalculatedInfoProvider figures)
            : base(currentTraderAccountProvider, figures)
        {
        }

        public string TotalBonus => Money(Figures.TotalBonus);
        public string ActiveBonus => Money(Figures.ActiveBonus);
        public string Converted => Money(Figures.TotalBonus - Figures.ActiveBonus);
        public string Ratio => Account == null || Figures.TotalBonus == 0 ? string.Empty : Percent(Figures.ActiveBonus / Figures.TotalBonus * 100);
    }
}
