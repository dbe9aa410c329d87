/*
 * Response message returning a list of ProtoCIDFxStreetData entries under its own payload-type
 * tag. protobuf-net fills Data during deserialization. Log passes the whole list to the log
 * builder, and the explicit IHasPayloadType member casts the tag to uint for code that works with
 * numeric message types.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDGetFxStreetDataRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_FXSTREET_DATA_RES)]
        public ProtoCHPayloadType PayloadType {
            // A missing field 1 reads as the response's own tag, because the getter falls back
            // when the backing field is null.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_FXSTREET_DATA_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        [ProtoMember(2, Name = "data")]
        public List<ProtoCIDFxStreetData> Data { get; } = new List<ProtoCIDFxStreetData>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Data, "Data");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
