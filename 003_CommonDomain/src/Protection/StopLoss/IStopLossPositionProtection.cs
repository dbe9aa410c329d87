namespace Common.Domain.Protection.StopLoss
{
	/// <summary>The stop loss of an open position.</summary>
	public interface IStopLossPositionProtection : IPositionProtection, IStopLossProtection
	{
	}
}
