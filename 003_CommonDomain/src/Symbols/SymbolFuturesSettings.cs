namespace Common.Domain.Symbols
{
    /// <summary>Futures settings of a symbol; plain symbols carry <see cref="EmptySymbolFuturesSettings"/>.</summary>
    public abstract class SymbolFuturesSettingsBase
    {
    }

    /// <summary>Settings of a symbol that is not a future.</summary>
    public sealed class EmptySymbolFuturesSettings : SymbolFuturesSettingsBase
    {
    }

    /// <summary>Settings of a future: when it expires, in minutes since 1970 UTC.</summary>
    public sealed class SymbolFuturesSettings : SymbolFuturesSettingsBase
    {
        public SymbolFuturesSettings(long expirationDateTimeMinutesUtc)
        {
            ExpirationDateTimeMinutesUtc = expirationDateTimeMinutesUtc;
        }

        public long ExpirationDateTimeMinutesUtc { get; }
    }
}
