using System.Collections.Generic;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>A stop loss in pips with its trigger side (the options of the trigger side list, <see cref="TriggerMethodOptions"/>) and trailing flag.</summary>
    public interface IStopLossViewModel : IProtectionViewModel
    {
        IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods { get; }

        IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod { get; set; }

        bool IsTrailingStopLoss { get; set; }
    }
}
