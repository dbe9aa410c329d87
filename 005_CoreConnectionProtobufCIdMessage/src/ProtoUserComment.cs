/*
 * Holds a comment text for a user, with an optional broker name and an optional region id, as a
 * protobuf-net contract; Log writes the comment and user id to an IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoUserComment : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Unset reads as "" and is not written; an explicitly assigned "" makes
        /// ShouldSerializeBrokerName true and is written. ResetBrokerName returns it to unset.
        /// </summary>
        private string _brokerName;
        [ProtoMember(3, Name = @"brokerName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string BrokerName
        {
            get => _brokerName ?? "";
            set => _brokerName = value;
        }
        public bool ShouldSerializeBrokerName() => _brokerName != null;
        public void ResetBrokerName() => _brokerName = null;

        /// <summary>
        /// Reads 0 while unset; ShouldSerializeRegionId separates that from an assigned 0, and only
        /// an assigned value puts tag 4 on the wire.
        /// </summary>
        private long? _regionId;
        [ProtoMember(4, Name = @"regionId")]
        public long RegionId
        {
            get => _regionId ?? default(long);
            set => _regionId = value;
        }
        public bool ShouldSerializeRegionId() => _regionId != null;
        public void ResetRegionId() => _regionId = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Comment, nameof(Comment))
                .Property(UserId, nameof(UserId));
        }
    }
}
