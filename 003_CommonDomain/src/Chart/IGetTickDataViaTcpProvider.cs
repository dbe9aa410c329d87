/*
 * Requests tick data for a symbol and quote type, either over a start-to-end range or for a single
 * date. StopLoading halts a request. Results and failures come back through events that pass the
 * provider itself as the sender.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.TickData;

namespace Common.Domain.Chart
{
    public interface IGetTickDataViaTcpProvider
    {
        void GetTickData(DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType);
        void StopLoading();
        void GetTickData(DateTime dateTime, ISymbol symbol, QuoteType quoteType);

        event Action<IGetTickDataViaTcpProvider, ITickData[]> Loaded;
        event Action<IGetTickDataViaTcpProvider> LoadingError;
    }
}
