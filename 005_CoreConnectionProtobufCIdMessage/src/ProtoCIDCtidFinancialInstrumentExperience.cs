/*
 * Instrument experience answers; 0 is not specified, and ALL (5) and NONE (6) are single values
 * beside the four instrument kinds, not combinations of them.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDCtidFinancialInstrumentExperience
    {
        FINANCIAL_INSTRUMENT_NOT_SPECIFIED = 0,
        FINANCIAL_INSTRUMENT_STOCKS = 1,
        FINANCIAL_INSTRUMENT_CURRENCIES = 2,
        FINANCIAL_INSTRUMENT_INDICES = 3,
        FINANCIAL_INSTRUMENT_COMMODITIES = 4,
        FINANCIAL_INSTRUMENT_ALL = 5,
        FINANCIAL_INSTRUMENT_NONE = 6
    }
}
