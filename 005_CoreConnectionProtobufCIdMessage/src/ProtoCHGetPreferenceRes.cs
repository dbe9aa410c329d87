/*
 * Defines the response carrying one preference's name and value, and implements the generic
 * preferences-response interface for string values. Both data fields are required, so protobuf-net
 * writes them whatever they hold. The payload type falls back to this response's own type when
 * unset.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHGetPreferenceRes: IExtensible, IHasPayloadType, ILoggableProtoObject,
        IProtoGetPreferencesResponse<string>
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_RES;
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
            // Value goes through StringProperty with 200 as its third argument. This matches the
            // store request and is double the 100 passed for the append request.
            protoLogger.Property(Name, nameof(Name))
                .StringProperty(Value, nameof(Value), 200);
        }
    }
}
