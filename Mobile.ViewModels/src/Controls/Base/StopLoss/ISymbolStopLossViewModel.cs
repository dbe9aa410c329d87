using System.Collections.Generic;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Trading.Protection;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>The stop loss of a new order: a protection with trigger side, trailing and guaranteed flags.</summary>
    public interface ISymbolStopLossViewModel : ISymbolProtectionViewModel, IStopLossViewModel
    {
        bool IsOrderTriggerMethodEnabled { get; }

        bool IsGuaranteedStopLoss { get; set; }

        IValueViewModel<StopLossState> StopLossStateViewModel { get; }

        IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
    }
}
