/*
 * Fetches chart patterns from the hub through the CId communicator and turns them into domain
 * objects. Readiness mirrors the communicator: the constructor copies its current state and then
 * follows its Ready and NotReady events. A load sends one request for the broker, optionally
 * narrowed to one symbol, and completes its own promise from the reply. GetAsync simply reuses
 * LoadAsync, so nothing is cached between calls.
 */
using System;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
	/// <summary>The hub's chart patterns of a symbol (by the feed's alias for it) at a broker. Ready while the hub connection is.</summary>
	[Export(InstanceKind.Singleton, typeof(IAutochartistRepository), typeof(IAutochartistLoader))]
	public class AutochartistRepository : ReadyStatusProviderBase, IAutochartistRepository, IAutochartistLoader
	{
		private readonly CIdCommunicator _communicator;

		public AutochartistRepository(CIdCommunicator communicator)
		{
			_communicator = communicator;
			_communicator.Ready += () => IsReady = true;
			_communicator.NotReady += () => IsReady = false;
			IsReady = _communicator.IsReady;
		}

		public Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken)
			=> LoadAsync(symbolAlias, brokerName, cancellationToken);

		public Promise<LoadingAutochartistResult> LoadAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken)
		{
			var promise = new Promise<LoadingAutochartistResult>();
			var request = new ProtoCIDGetAutochartistReq { BrokerName = brokerName };
			// A null alias sends the request with no symbol in it at all.
			if (symbolAlias != null)
				request.Symbol.Add(symbolAlias);
			_communicator.SendRequestAsPromise(request).Completed += result =>
			{
				// A cancelled load never completes its promise, so whoever waits on it gets no
				// result.
				if (cancellationToken?.IsCancellationRequested == true)
					return;
				var patterns = (result.Response as ProtoCIDGetAutochartistRes)?.Pattern.Select(ToDomain).ToArray();
				// The result counts as successful only when the reply succeeded and was the
				// expected response type; otherwise it carries an empty array, never null.
				promise.RaiseCompleted(new LoadingAutochartistResult(result.Succeed && patterns != null, patterns ?? Array.Empty<IAutochartist>()));
			};
			return promise;
		}

		/// <summary>A pattern as the hub sends it; its type's wire value is one above the domain's.</summary>
		public static IAutochartist ToDomain(ProtoCIDAutochartist p) => new Autochartist((AutochartistType) ((int) p.Type - 1), p.Interval, p.Symbol, p.Url,
			p.PatternEndTime > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(p.PatternEndTime).UtcDateTime : (DateTime?) null, p.Direction, p.Length,
			p.VolumeIncrease, p.Predictionpricefrom, p.Pattern, p.Trend, p.Initialtrend, p.Uniformity, p.Breakout, p.Quality, p.Clarity, p.Price,
			p.Timesymmetry, p.Pricesymmetry, new FibonacciAutochartistTargets(p.Target3, p.Target5, p.Target6, p.Target7, p.Target10, p.Target12, p.Target16));
	}
}
