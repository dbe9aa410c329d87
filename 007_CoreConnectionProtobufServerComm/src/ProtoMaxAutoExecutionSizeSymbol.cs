/*
 * Pairs a symbol id with its maximum automatic execution size as a protobuf-net message; both
 * values are unsigned and required, so both are written every time. It is the element type of a
 * profile's Symbol list.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoMaxAutoExecutionSizeSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1,Name = "symbolId",IsRequired = true)]
        public ulong SymbolId { get; set;}
  
        [ProtoMember(2,Name = "maxAutoExecutionSize",IsRequired = true)]
        public ulong MaxAutoExecutionSize { get; set;}

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(MaxAutoExecutionSize, "MaxAutoExecutionSize")
                .Property(SymbolId, "SymbolId");
        }
    }
}
