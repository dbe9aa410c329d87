/*
 * Requests a file by FileId and BrokerName, with an optional RegionId, as a protobuf-net message
 * whose tag defaults to CID_MANAGER_FILE_DOWNLOAD_REQ. Optional members use nullable backing
 * fields, which keeps unset and set-to-zero distinct both on the wire and in the log.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDManagerFileDownloadReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_FILE_DOWNLOAD_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_FILE_DOWNLOAD_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileId")]
        public long FileId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"regionId")]
        public long RegionId {
            // Reads 0 when no region was given. Callers that must tell unset from zero check
            // ShouldSerializeRegionId instead.
            get => __pbn__RegionId ?? default;
            set => __pbn__RegionId = value;
        }

        /// <summary>
        /// The test is on null, not on the value. Assigning 0 still writes field 4, and
        /// ResetRegionId removes it again.
        /// </summary>
        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = null;

        /// <summary>
        /// Logs BrokerName and FileId. It also passes ShouldSerializeRegionId() with RegionId, so
        /// the builder learns whether the region was set as well as its value.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder.Property(BrokerName, nameof(BrokerName))
                .Property(FileId, nameof(FileId))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private long? __pbn__RegionId;
    }
}
