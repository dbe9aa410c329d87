using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trading.Protection;

namespace Mobile.ViewModels.Controls.ListOption
{
    /// <summary>The trigger sides a stop loss or a stop order offers, as the options of the drop-downs that list them.</summary>
    public static class TriggerMethodOptions
    {
        public static readonly IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> All = new[]
        {
            Option(OrderTriggerMethod.Trade, "Trade"),
            Option(OrderTriggerMethod.Opposite, "Opposite"),
            Option(OrderTriggerMethod.DoubleTrade, "Double trade"),
            Option(OrderTriggerMethod.DoubleOpposite, "Double opposite")
        };

        /// <summary>The option of a trigger side.</summary>
        public static IListOptionViewModelWithValue<OrderTriggerMethod> Of(OrderTriggerMethod method) => All.First(o => o.Value == method);

        private static IListOptionViewModelWithValue<OrderTriggerMethod> Option(OrderTriggerMethod method, string title) =>
            new ListOptionViewModelWithValue<OrderTriggerMethod>(method, title);
    }
}
