using Mobile.ViewModels.Apps.TradeApp;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>A group row of an expandable list (an indicator with its parameters, a drawing with its settings).</summary>
    public interface IExpandableGroup : IExpandableGroupViewModel
    {
    }
}
