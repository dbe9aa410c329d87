/*
 * Bonus figures for the balance strip, each already formatted as text, with change notification.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    /// <summary>The balance strip's bonuses page.</summary>
    public interface IBonusesPageViewModel : INotifyPropertyChanged
    {
        string TotalBonus { get; }

        string ActiveBonus { get; }

        string Converted { get; }

        string Ratio { get; }
    }
}
