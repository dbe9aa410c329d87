using System;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Commands
{
	/// <summary>
	/// A trade command sent to the trading server: Execute sends the request that CreateRequest builds; the server's
	/// execution event completes it (Done), a rejection or an error reply fails it (Error). A command whose Validate
	/// finds a fault fails without sending.
	/// </summary>
	public abstract class TradeCommandBase : ITradeCommand
	{
		protected readonly IServerCommunicator Communicator;

		protected TradeCommandBase(IServerCommunicator communicator, ISymbol symbol)
		{
			Communicator = communicator;
			Symbol = symbol;
		}

		public event Action<ITradeCommand> Done;

		public event Action<ITradeCommand, OrderErrorEventArgs> Error;

		public TradeCommandState State { get; private set; } = TradeCommandState.InProgress;

		public ISymbol Symbol { get; }

		public virtual string SymbolName => Symbol?.Name;

		public ErrorCode? ErrorCode { get; private set; }

		public string ServerErrorMessage { get; private set; }

		public void Execute()
		{
			var fault = Validate();
			if (fault != null)
			{
				Fail(TradeCommandOrderErrorType.TradeError, fault.Value, null, false);
				return;
			}
			Communicator.SendRequestAsPromise(CreateRequest()).Completed += OnReplied;
		}

		protected abstract object CreateRequest();

		/// <summary>A fault found before sending, or null.</summary>
		protected virtual ErrorCode? Validate() => null;

		/// <summary>Takes the values of the server's execution event.</summary>
		protected virtual void OnExecuted(ProtoExecutionEvent executionEvent)
		{
		}

		private void OnReplied(PromiseResultWithResponse result)
		{
			if (!result.Succeed)
			{
				Fail(result.Error is ConnectionError ? TradeCommandOrderErrorType.Disconnected : TradeCommandOrderErrorType.TradeError,
					TradingProtoConverter.ToErrorCode(result.Error?.ErrorCode), result.Error?.Description, false);
				return;
			}
			var executionEvent = result.Response as ProtoExecutionEvent;
			if (executionEvent?.ExecutionType == ProtoExecutionType.ORDER_REJECTED)
			{
				Fail(TradeCommandOrderErrorType.TradeError, TradingProtoConverter.ToErrorCode(executionEvent.ErrorCode), executionEvent.ErrorCode, true);
				return;
			}
			if (executionEvent != null)
				OnExecuted(executionEvent);
			State = TradeCommandState.Complete;
			Done.Raise(this);
		}

		private void Fail(TradeCommandOrderErrorType errorType, ErrorCode errorCode, string message, bool rejected)
		{
			ErrorCode = errorCode;
			ServerErrorMessage = message;
			State = rejected ? TradeCommandState.Rejected : TradeCommandState.Error;
			Error.Raise(this, new OrderErrorEventArgs(errorType, errorCode, message));
		}
	}
}
