using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>The price a pending order waits for, with its distance in pips from the market.</summary>
    public interface IEntryPriceViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        decimal Price { get; set; }

        decimal DefaultPrice { get; }

        decimal PipSize { get; }

        IValueViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        IValueViewModel<decimal?> Distance { get; }

        IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        /// <summary>Stop orders choose which side of the quote triggers them.</summary>
        bool HasTriggerSide { get; set; }
    }
}
