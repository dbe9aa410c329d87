/*
 * Request whose only data is an optional region id, sent under the MANAGER_CID_FULL_CID_REQ tag.
 * Both fields use nullable backing with ShouldSerialize/Reset pairs. A fresh instance therefore
 * writes no fields, yet reports its default tag and a region of 0. Log records RegionId together
 * with its set flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerFullCtidReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Separates "no region" from region 0. Both read as 0, but only an assigned value makes
        /// ShouldSerializeRegionId true.
        /// </summary>
        private long? __pbn__RegionId;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.MANAGER_CID_FULL_CID_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.MANAGER_CID_FULL_CID_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        [ProtoMember(2, Name = "regionId")]
        public long RegionId {
            get => __pbn__RegionId ?? 0L;
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        /// <summary>
        /// Setting the backing field back to null makes the next serialization omit field 2 again.
        /// </summary>
        public void ResetRegionId() => __pbn__RegionId = new long?();

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(RegionId, ShouldSerializeRegionId(), "RegionId");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
