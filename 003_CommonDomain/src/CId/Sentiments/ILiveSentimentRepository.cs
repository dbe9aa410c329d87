/*
 * Looks up sentiment per symbol name, with explicit subscribe and unsubscribe calls keyed the same
 * way.
 */
namespace Common.Domain.CId.Sentiments
{
    public interface ILiveSentimentRepository
    {
        ISymbolSentiment GetSentiment(string symbolName);
        void Subscribe(string symbolName);
        void Unsubscribe(string symbolName);
    }
}
