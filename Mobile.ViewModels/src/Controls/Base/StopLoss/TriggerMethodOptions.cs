using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trading.Protection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Controls.Base.StopLoss
{
    /// <summary>The trigger sides a stop loss offers, as the options of the trigger side list (each with its title).</summary>
    public static class TriggerMethodOptions
    {
        public static IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> All { get; } = new IListOptionViewModelWithValue<OrderTriggerMethod>[]
        {
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Trade, MobileStrings.TriggerMethod_Trade),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.Opposite, MobileStrings.TriggerMethod_Opposite),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleTrade, MobileStrings.TriggerMethod_DoubleTrade),
            new ListOptionViewModelWithValue<OrderTriggerMethod>(OrderTriggerMethod.DoubleOpposite, MobileStrings.TriggerMethod_DoubleOpposite)
        };

        public static IListOptionViewModelWithValue<OrderTriggerMethod> Of(OrderTriggerMethod method) => All.First(o => o.Value == method);
    }
}
