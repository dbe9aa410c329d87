/*
 * Persisted snapshot of one watchlist row, plus the mapper configuration that reads and writes it.
 * The parameterless constructor serves the mapper, which fills the properties through the setters
 * registered in the map. The full constructor is used when a symbol is first cached: it copies
 * name, digits and pip position and takes each quote only when present.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Common.Domain.Watchlist
{
    public class WatchlistSymbolMemento
    {
        public WatchlistSymbolMemento()
        { }

        /// <summary>
        /// SymbolState, the daily change values and SortOrder are not set here and keep their
        /// defaults until written later.
        /// </summary>
        public WatchlistSymbolMemento(string symbolName,
                                      int digits,
                                      int pipPosition,
                                      Quote? ask,
                                      Quote? bid,
                                      Quote? high,
                                      Quote? low)
        {
            SymbolName = symbolName;
            Digits = digits;
            PipPosition = pipPosition;

            // A missing quote leaves the price at 0; for example a symbol with a bid but no ask is
            // stored with Ask 0.
            if (ask != null)
            {
                Ask = ask.Value.Value;
            }

            if (bid != null)
            {
                Bid = bid.Value.Value;
            }

            if (high != null)
            {
                High = high.Value.Value;
            }

            if (low != null)
            {
                Low = low.Value.Value;
            }
        }

        public SymbolState SymbolState { get; set; }

        public decimal DailyChangeInPips { get; set; }

        public decimal DailyChangeInPercentage { get; set; }

        public decimal High { get; set; }

        public decimal Bid { get; set; }

        public decimal Low { get; set; }

        public decimal Ask { get; set; }

        public string SymbolName { get; set; }

        public int Digits { get; set; }

        public int PipPosition { get; set; }

        public int SortOrder { get; set; }
    }

    internal class WatchlistSymbolMementoMap : ClassMap<WatchlistSymbolMemento>
    {
        public WatchlistSymbolMementoMap()
        {
            // The state is persisted under the name "SymbolStatus" rather than the property name,
            // and stored as an int through EnumToIntConverter.
            Map(t => t.SymbolState, (t, value) =>
            {
                t.SymbolState = value;
            }, "SymbolStatus").UseTypeConverter<EnumToIntConverter<SymbolState>>();

            // The remaining fields use plain mappings with no explicit name or converter.
            Map(t => t.DailyChangeInPips, (t, value) => t.DailyChangeInPips = value);
            Map(t => t.DailyChangeInPercentage, (t, value) => t.DailyChangeInPercentage = value);
            Map(t => t.High, (t, value) => t.High = value);
            Map(t => t.Bid, (t, value) => t.Bid = value);
            Map(t => t.Low, (t, value) => t.Low = value);
            Map(t => t.Ask, (t, value) => t.Ask = value);
            Map(t => t.SymbolName, (t, value) => t.SymbolName = value);
            Map(t => t.Digits, (t, value) => t.Digits = value);
            Map(t => t.PipPosition, (t, value) => t.PipPosition = value);
            Map(t => t.SortOrder, (t, value) => t.SortOrder = value);
        }
    }
}
