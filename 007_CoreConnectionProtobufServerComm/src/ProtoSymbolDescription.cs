/*
 * Carries a symbol's long description and logo bytes as a protobuf-net message keyed by symbol id,
 * with both payload members optional. Log writes the id, passes the description to StringProperty
 * with an extra argument of 80, and gives the logo to Count instead of logging its raw bytes.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSymbolDescription : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private string __pbn__LongDescription;
        private byte[] __pbn__SymbolLogo;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1,Name = "symbolId",IsRequired = true)]
        public long SymbolId { get; set;}

        [ProtoMember(2,Name = "longDescription",IsRequired = false)]
        [DefaultValue("")]
        public string LongDescription
        {
            get { return __pbn__LongDescription ?? ""; }
            set { __pbn__LongDescription = value; }
        }
        public bool ShouldSerializeLongDescription() => __pbn__LongDescription != null;
        public void ResetLongDescription() => __pbn__LongDescription = null;

        [ProtoMember(3,Name = "symbolLogo",IsRequired = false)]
        public byte[] SymbolLogo
        {
            // Unlike LongDescription, the logo getter substitutes no default, so an absent logo
            // reads as null and callers have to check for it.
            get { return __pbn__SymbolLogo; }
            set { __pbn__SymbolLogo = value; }
        }
        public bool ShouldSerializeSymbolLogo() => __pbn__SymbolLogo != null;
        public void ResetSymbolLogo() => __pbn__SymbolLogo = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(SymbolId, "SymbolId");
            // LongDescription is never null here, because its getter turns absence into "".
            protoLogger.StringProperty(LongDescription, "LongDescription", 80);
            protoLogger.Count(SymbolLogo, "SymbolLogo");
        }
    }
}
