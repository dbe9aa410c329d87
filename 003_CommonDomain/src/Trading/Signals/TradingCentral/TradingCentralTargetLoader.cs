using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Trading.Signals.Common;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Domain.Trading.Signals.TradingCentral
{
	/// <summary>
	/// The hub's Trading Central technical analyses of the symbol aliases (none named: all of them) for a term, at the signed-in
	/// account's broker, in the app's language. Ready while the hub connection is.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ITradingCentralTargetLoader))]
	public class TradingCentralTargetLoader : ReadyStatusProviderBase, ITradingCentralTargetLoader
	{
		private readonly CIdCommunicator _hub;
		private readonly IServerCommunicator _server;

		public TradingCentralTargetLoader(CIdCommunicator hub, IServerCommunicator server)
		{
			_hub = hub;
			_server = server;
			_hub.Ready += () => IsReady = true;
			_hub.NotReady += () => IsReady = false;
			IsReady = _hub.IsReady;
		}

		public async Task<TradingCentralTargetDownloadResult> LoadAsync(IEnumerable<string> symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken)
		{
			var request = new ProtoCIDGetTradingCentralReq
			{
				Type = ProtoCIDTradingCentralType.TECHNICAL_ANALYSIS, Term = (ProtoCIDAnalyticalDataTargetTerm) targetTerm,
				Culture = CultureInfo.CurrentUICulture.Name, BrokerName = _server.CurrentTraderAccount?.BrokerName ?? string.Empty
			};
			request.Symbol.AddRange(symbolAliases);
			var result = await _hub.SendRequestAsTask<ProtoCIDGetTradingCentralRes>(request, cancellationToken);
			return new TradingCentralTargetDownloadResult(result.Succeed && result.Response != null,
				result.Response?.Data.Select(t => (ITradingCentralTargetData) new TradingCentralTargetData(t)).ToArray() ?? Array.Empty<ITradingCentralTargetData>());
		}
	}

	/// <summary>One analysis as the hub sends it: levels, story (its paragraphs separated by blank lines) and picture.</summary>
	public class TradingCentralTargetData : ITradingCentralTargetData
	{
		public TradingCentralTargetData(ProtoCIDTradingCentral message)
		{
			SymbolAlias = message.Symbol;
			UtcPublishTime = DateTimeOffset.FromUnixTimeMilliseconds(message.Timestamp).UtcDateTime;
			Pivot = (decimal) message.Pivot;
			SupportLevels = new[] { message.Support1, message.Support2, message.Support3 }.Where(l => l != 0).Select(l => (decimal) l).ToArray();
			ResistanceLevels = new[] { message.Resistance1, message.Resistance2, message.Resistance3 }.Where(l => l != 0).Select(l => (decimal) l).ToArray();
			Story = new TradingCentralTargetStory(message.Title, message.Summary, string.Join("\n\n", message.Paragraph));
			ImageUrl = message.Image;
		}

		public string SymbolAlias { get; }
		public DateTime UtcPublishTime { get; }
		public decimal[] ResistanceLevels { get; }
		public decimal[] SupportLevels { get; }
		public decimal Pivot { get; }
		public TradingCentralTargetStory Story { get; }
		public string ImageUrl { get; }
	}

	/// <summary>
	/// An analysis of a term with its direction at a price: rising above the pivot (target: the first resistance), falling below
	/// it (the first support), neither at it or with no price.
	/// </summary>
	public class TradingCentralTarget : ReadyStatusProviderBase, ITradingCentralTarget
	{
		private readonly ITradingCentralTargetData _data;

		public TradingCentralTarget(ITradingCentralTargetData data, TargetTerm term, decimal? price)
		{
			_data = data;
			Term = term;
			IsRising = price == null || price == data.Pivot ? (bool?) null : price > data.Pivot;
			TargetPrice = IsRising == true ? data.ResistanceLevels.FirstOrDefault() : IsRising == false ? data.SupportLevels.FirstOrDefault() : (decimal?) null;
			if (TargetPrice == 0)
				TargetPrice = null;
			IsReady = true;
		}

		public event Action Updated;

		public decimal[] ResistanceLevels => _data.ResistanceLevels;
		public decimal[] SupportLevels => _data.SupportLevels;
		public decimal Pivot => _data.Pivot;
		public string SymbolAlias => _data.SymbolAlias;
		public string ImageUrl => _data.ImageUrl;
		public TargetTerm Term { get; }
		public DateTime UtcPublishTime => _data.UtcPublishTime;
		public ITradingCentralTargetStory Story => _data.Story;
		public bool? IsRising { get; }
		public decimal? TargetPrice { get; }
	}
}
