using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Numbered like ProtoTradeSide of part 007.
    /// </summary>
    [ProtoContract]
    public enum ProtoCMTradeSide
    {
        BUY = 1,
        // Chosen (the ship names only BUY): a strategy's sell positions and deals.
        SELL = 2
    }
}
