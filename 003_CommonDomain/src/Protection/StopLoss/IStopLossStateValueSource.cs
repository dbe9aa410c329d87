using Common.Domain.ValueSources;

namespace Common.Domain.Protection.StopLoss
{
    /// <summary>The stop-loss state of one symbol for the current account.</summary>
    public interface IStopLossStateValueSource : IValueSourcePerDependency<StopLossState>
    {
    }
}
