using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Numbered like ProtoBookType (BOOK_A = 1).
    /// </summary>
    [ProtoContract]
    public enum ProtoSymbolBookType
    {
        SYMBOL_BOOK_TYPE_BOOK_B = 2
    }
}
