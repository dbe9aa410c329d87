using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// Chosen here (the messages named M1 only): one member per chart time frame, its value the bar's length in
    /// minutes (a month counted as 30 days), read so by the app's chart source and the trading server's stand-in.
    /// </summary>
    [ProtoContract]
    public enum ProtoTrendbarPeriod
    {
        M1 = 1,
        M2 = 2,
        M3 = 3,
        M4 = 4,
        M5 = 5,
        M6 = 6,
        M7 = 7,
        M8 = 8,
        M9 = 9,
        M10 = 10,
        M15 = 15,
        M20 = 20,
        M30 = 30,
        M45 = 45,
        H1 = 60,
        H2 = 120,
        H3 = 180,
        H4 = 240,
        H6 = 360,
        H8 = 480,
        H12 = 720,
        D1 = 1440,
        D2 = 2880,
        D3 = 4320,
        W1 = 10080,
        MN1 = 43200
    }
}
