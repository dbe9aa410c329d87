/*
 * Request message carrying two required strings, Type and Country, under its own payload-type tag.
 * protobuf-net reads and writes it by the ProtoMember field numbers. The explicit IHasPayloadType
 * member exposes the tag as a raw uint, and Log writes both strings to a log builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDGetFxStreetDataReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Null until the payload type is assigned. In that state the getter reports this request's
        /// own tag, and ShouldSerializePayloadType returns false, so protobuf-net omits field 1.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Unknown fields found during deserialization are kept in this lazily created extension
        /// object, so they are written out again on re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_FXSTREET_DATA_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_FXSTREET_DATA_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        /// <summary>
        /// Fields 2 and 3 are required and have no nullable backing or ShouldSerialize method, so a
        /// null reference is their only unset state.
        /// </summary>
        [ProtoMember(2, Name = "type", IsRequired = true)]
        public string Type { get; set; }

        [ProtoMember(3, Name = "country", IsRequired = true)]
        public string Country { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Country, "Country")
                .Property(Type, "Type");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
