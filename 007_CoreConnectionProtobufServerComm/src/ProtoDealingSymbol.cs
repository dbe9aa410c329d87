/*
 * Carries one symbol's dealing setting as a protobuf-net message: a symbol id and an always-manual
 * flag. Both members are required, so both are written on every serialization, and Log reports
 * both to the supplied log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDealingSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  
        [ProtoMember(1,Name = "symbolId",IsRequired = true)]
        public long SymbolId { get; set;}
  
        [ProtoMember(2,Name = "alwaysManual",IsRequired = true)]
        public bool AlwaysManual { get; set;}

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(SymbolId, "SymbolId")
                .Property(AlwaysManual, "AlwaysManual");
        }
    }
}
