using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Trading.Modify
{
	/// <summary>
	/// Sets a position's stop loss and take profit. The request carries both as they are to be: a protection that is
	/// not sent is removed, so the position's own value goes out where the command leaves one unchanged.
	/// </summary>
	public class ModifyPositionCommand : TradeCommandBase, IModifyPositionCommand
	{
		private readonly IPosition _position;

		public ModifyPositionCommand(IServerCommunicator communicator, IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfitProtection)
			: base(communicator, position.Symbol)
		{
			_position = position;
			AbsoluteStopLoss = absoluteStopLoss;
			TakeProfitProtection = takeProfitProtection;
			IsStopLossChanged = absoluteStopLoss?.Price != position.StopLoss;
			IsTakeProfitChanged = takeProfitProtection != position.TakeProfit;
			IsTrailingStopLossChanged = (absoluteStopLoss?.IsTrailing ?? false) != position.IsStopLossTrailing;
		}

		public long PositionId => _position.Id;

		public decimal? TakeProfitProtection { get; }

		public bool IsStopLossChanged { get; }

		public bool IsTakeProfitChanged { get; }

		public bool IsTrailingStopLossChanged { get; }

		public AbsoluteStopLoss AbsoluteStopLoss { get; }

		protected override object CreateRequest()
		{
			var request = new ProtoAmendPositionStopLossTakeProfitReq { PositionId = _position.Id, Channel = "Mobile" };
			if (AbsoluteStopLoss != null)
			{
				request.StopLoss = (double) AbsoluteStopLoss.Price;
				request.TrailingStopLoss = AbsoluteStopLoss.IsTrailing;
				request.GuaranteedStopLoss = AbsoluteStopLoss.IsGuaranteed;
				request.StopLossTriggerMethod = AbsoluteStopLoss.TriggerMethod.ToProto();
			}
			if (TakeProfitProtection != null)
				request.TakeProfit = (double) TakeProfitProtection.Value;
			return request;
		}
	}
}
