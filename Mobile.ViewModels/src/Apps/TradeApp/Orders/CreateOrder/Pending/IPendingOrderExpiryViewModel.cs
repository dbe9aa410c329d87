using System;
using System.ComponentModel;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>When a pending order expires: off (good till cancelled) or a date and time.</summary>
    public interface IPendingOrderExpiryViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        bool IsEnabled { get; set; }

        DateTime Date { get; set; }

        TimeSpan Time { get; set; }

        IValueViewModel<string> Duration { get; }

        /// <summary>The expiry to send (UTC), or null when it is off.</summary>
        DateTime? ExpirationDate { get; }

        /// <summary>Why the expiry cannot be sent, or null.</summary>
        string Error { get; }
    }
}
