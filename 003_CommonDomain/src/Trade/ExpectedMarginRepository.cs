/*
 * Asks the trading server what margin a buy and a sell of a given size would need, and tells
 * listeners when earlier answers are out of date. The request goes out at once, and its answer
 * completes the returned promise with a success or a failure result.
 */
using System;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trade
{
	/// <summary>
	/// The margin a buy and a sell of a size would take, as the trading server works it out; earlier answers are
	/// stale once the account's positions or balance change.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IExpectedMarginRepository))]
	public class ExpectedMarginRepository : ReadyStatusWrapper, IExpectedMarginRepository
	{
		private readonly IServerCommunicator _communicator;

		public ExpectedMarginRepository(IServerCommunicator communicator) : base(communicator)
		{
			_communicator = communicator;
			// Any execution event or trader update counts as a change, whichever position or field
			// it concerns.
			_communicator.RegisterCallback<ProtoExecutionEvent>((_, _) => ExpectedMarginsChanged.Raise());
			_communicator.RegisterCallback<ProtoTraderUpdatedEvent>((_, _) => ExpectedMarginsChanged.Raise());
		}

		public event Action ExpectedMarginsChanged;

		public IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(ISymbol symbol, Size size)
		{
			var promise = new Promise<GetExpectedMarginResult>(CancellationToken.None);
			var request = new ProtoCalculateExpectedMarginReq
			{
				TraderId = _communicator.CurrentTraderAccount?.TraderId ?? 0, SymbolId = symbol.Id,
				Volume = new[] { TradingProtoConverter.ToProtoVolume(size.Volume) }
			};
			_communicator.SendRequestAsPromise(request).Completed += result =>
			{
				var margin = (result.Response as ProtoCalculateExpectedMarginRes)?.Margin.FirstOrDefault();
				// A failed request, an answer of another type or an empty margin list all end in a
				// failure result.
				if (!result.Succeed || margin == null)
				{
					promise.RaiseCompleted(GetExpectedMarginResult.CreateFailure());
					return;
				}
				// Margins arrive as integers scaled by 10 to the MoneyDigits power, with 0 read as
				// 2: BuyMargin 12345 becomes 123.45.
				var money = (decimal) Math.Pow(10, ((ProtoCalculateExpectedMarginRes) result.Response).MoneyDigits is var digits && digits == 0 ? 2 : digits);
				promise.RaiseCompleted(GetExpectedMarginResult.CreateSuccess(new ExpectedMargin(size, margin.BuyMargin / money, margin.SellMargin / money)));
			};
			return promise;
		}
	}
}
