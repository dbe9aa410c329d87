using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    // Contracts that messages hold as fields or list items and whose own fields no code of the
    // program reads. They declare no fields: what the server sends is kept as extension data
    // (Extensible) and written back unchanged; the log shows only that the item is there.

    [ProtoContract]
    public class ProtoSymbolInfo : Extensible, ILoggableProtoObject
    {
        public void Log(IProtoLogBuilder builder)
        {
        }
    }

    [ProtoContract]
    public class ProtoGeoInfo : Extensible, ILoggableProtoObject
    {
        public void Log(IProtoLogBuilder builder)
        {
        }
    }

    [ProtoContract]
    public class ProtoInsertTrendbar : Extensible, ILoggableProtoObject
    {
        public void Log(IProtoLogBuilder builder)
        {
        }
    }

    [ProtoContract]
    public class ProtoInsertTrendbarError : Extensible, ILoggableProtoObject
    {
        public void Log(IProtoLogBuilder builder)
        {
        }
    }

    [ProtoContract]
    public class ProtoSocialHistTraderStats : Extensible, ILoggableProtoObject
    {
        public void Log(IProtoLogBuilder builder)
        {
        }
    }
}
