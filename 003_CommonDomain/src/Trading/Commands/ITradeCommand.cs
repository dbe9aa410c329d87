/*
 * Shared base of trade commands: Done and Error events, an Execute method, and State plus error
 * fields for reading the result.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Trading.Commands
{
	public interface ITradeCommand
	{
		event Action<ITradeCommand> Done;

		event Action<ITradeCommand, OrderErrorEventArgs> Error;

		TradeCommandState State { get; }

		void Execute();

		ISymbol Symbol { get; }

		string SymbolName { get; }

		ErrorCode? ErrorCode { get; }

		string ServerErrorMessage { get; }
	}
}
