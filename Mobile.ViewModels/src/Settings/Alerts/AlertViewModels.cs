/*
 * Contracts for the e-mail alert rows of the settings: a titled switch, plus a margin level choice
 * with its defaults for margin call alerts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IEmailAlertViewModel : INotifyPropertyChanged
    {
        string Title { get; }
        bool IsEmailNotificationsEnabled { get; set; }
        bool IsEnabled { get; }
    }

    public interface IMarginCallEmailAlertViewModel : IEmailAlertViewModel
    {
        IReadOnlyList<MarginLevel> DefaultMarginLevels { get; }
        MarginLevel SelectedMarginLevel { get; set; }
    }
}
