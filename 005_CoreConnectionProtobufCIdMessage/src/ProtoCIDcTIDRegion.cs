/*
 * Associates a user id and broker name with an optional region id as a protobuf-net contract and
 * writes all three to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDcTIDRegion : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        /// <summary>
        /// Null means no region was set: the getter then reads 0, ShouldSerializeRegionId is false,
        /// and Log marks RegionId absent. ResetRegionId restores that state.
        /// </summary>
        private long? _regionId;
        [ProtoMember(3, Name = @"regionId")]
        public long RegionId
        {
            get => _regionId ?? default(long);
            set => _regionId = value;
        }
        public bool ShouldSerializeRegionId() => _regionId != null;
        public void ResetRegionId() => _regionId = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
                .Property(UserId, nameof(UserId));
        }
    }
}
