using System.Collections.Generic;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Domain.CId.Sentiments
{
	/// <summary>
	/// The traders' buy/sell split per symbol, pushed by the hub while a screen holds a subscription (counted per symbol).
	/// Subscriptions are renewed when the hub connection comes back; the values go obsolete while it is away.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(ILiveSentimentRepository))]
	public class LiveSentimentRepository : ILiveSentimentRepository
	{
		private readonly CIdCommunicator _communicator;
		private readonly Dictionary<string, SymbolSentiment> _sentiments = new Dictionary<string, SymbolSentiment>();
		private readonly Dictionary<string, int> _subscriptions = new Dictionary<string, int>();

		public LiveSentimentRepository(CIdCommunicator communicator)
		{
			_communicator = communicator;
			_communicator.RegisterCallback<ProtoCHMarketSentimentEvent>((sentimentEvent, _) =>
			{
				// The event's buySentiment is the buyers' share in percent (0..100).
				var buy = (decimal) sentimentEvent.BuySentiment;
				Sentiment(sentimentEvent.SymbolName).Update(buy, 100m - buy);
			});
			_communicator.Ready += () =>
			{
				foreach (var symbolName in _subscriptions.Keys)
					_communicator.SendRequest(new ProtoCHSubscribeMarketSentimentReq { SymbolName = symbolName });
			};
			_communicator.NotReady += () =>
			{
				foreach (var sentiment in _sentiments.Values)
					sentiment.MarkAsObsolete();
			};
		}

		public ISymbolSentiment GetSentiment(string symbolName) => Sentiment(symbolName);

		public void Subscribe(string symbolName)
		{
			_subscriptions.TryGetValue(symbolName, out var count);
			_subscriptions[symbolName] = count + 1;
			if (count == 0 && _communicator.IsReady)
				_communicator.SendRequest(new ProtoCHSubscribeMarketSentimentReq { SymbolName = symbolName });
		}

		public void Unsubscribe(string symbolName)
		{
			if (!_subscriptions.TryGetValue(symbolName, out var count))
				return;
			if (count > 1)
			{
				_subscriptions[symbolName] = count - 1;
				return;
			}
			_subscriptions.Remove(symbolName);
			if (_communicator.IsReady)
				_communicator.SendRequest(new ProtoCHUnsubscribeMarketSentimentReq { SymbolName = symbolName });
			Sentiment(symbolName).MarkAsObsolete();
		}

		private SymbolSentiment Sentiment(string symbolName)
		{
			if (!_sentiments.TryGetValue(symbolName, out var sentiment))
				_sentiments[symbolName] = sentiment = new SymbolSentiment();
			return sentiment;
		}
	}
}
