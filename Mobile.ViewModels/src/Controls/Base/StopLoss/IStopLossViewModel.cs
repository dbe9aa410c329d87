using System.Collections.Generic;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>A stop loss in pips with its trigger side and trailing flag.</summary>
    public interface IStopLossViewModel : IProtectionViewModel
    {
        IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        bool IsTrailingStopLoss { get; set; }
    }
}
