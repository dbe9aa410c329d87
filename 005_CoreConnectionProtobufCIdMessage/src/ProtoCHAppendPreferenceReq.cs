/*
 * Defines the request message that sends a preference name and value as a protobuf-net contract.
 * It is tagged with a payload type so a receiver can tell it apart from other messages. Name and
 * Value are required fields, so they are always written, and Log passes both to a log builder.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHAppendPreferenceReq: IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_APPEND_PREFERENCE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // The getter returns this request's own payload type while the backing field is null.
            // In that state ShouldSerializePayloadType reports false, so protobuf-net leaves the
            // field out unless it was set explicitly.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_APPEND_PREFERENCE_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"value", IsRequired = true)]
        public string Value { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Value goes through StringProperty with 100 as its third argument, while Name is
            // logged as is.
            protoLogger.Property(Name, nameof(Name))
                .StringProperty(Value, nameof(Value), 100);
        }
    }
}
