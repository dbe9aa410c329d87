using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Domain.CId.Sentiments
{
    /// <summary>
    /// The traders' sentiment per symbol, kept while subscribed. No server of this build sends sentiment, so a symbol's
    /// sentiment has no data (the card shows none).
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILiveSentimentRepository))]
    public class LiveSentimentRepository : ILiveSentimentRepository
    {
        private readonly Dictionary<string, SymbolSentiment> _sentiments = new Dictionary<string, SymbolSentiment>();

        public ISymbolSentiment GetSentiment(string symbolName)
        {
            if (!_sentiments.TryGetValue(symbolName, out var sentiment))
                _sentiments[symbolName] = sentiment = new SymbolSentiment();
            return sentiment;
        }

        public void Subscribe(string symbolName) => GetSentiment(symbolName);

        public void Unsubscribe(string symbolName)
        {
            if (_sentiments.TryGetValue(symbolName, out var sentiment))
                sentiment.MarkAsObsolete();
        }
    }
}
