/*
 * Defines the protobuf-net contracts for the create, update and remove notifications about a
 * stored object, identified by object type and key. All three share one layout: a payload type
 * that defaults per class, a required type, key and version-like field, and an optional user id
 * tracked through a nullable backing field. Create and update also carry a required data blob.
 * Remove has no data and uses lastVersion instead, which moves its user id from tag 6 to tag 5.
 * Each class exposes its payload type as a uint through IHasPayloadType and logs only key, type
 * and version.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudCreateEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps unknown wire fields so they are written back on re-serialization.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;
        private long? __pbn__UserId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_CREATE_EVENT)]
        public ProtoHubCloudPayloadType PayloadType
        {
            // Unset reads as HUB_CLOUD_CREATE_EVENT without being written, since
            // ShouldSerializePayloadType checks the backing field.
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_CREATE_EVENT;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        /// <summary>
        /// Required and always written; it starts as the watchlist type unless assigned.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "type")]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "version")]
        public long Version { get; set; }

        /// <summary>
        /// Required like Key, yet it has no initial value, so it stays null until the sender
        /// assigns it.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Optional at tag 6; ShouldSerializeUserId keeps an unset id off the wire, while the
        /// getter reads it as 0.
        /// </summary>
        [ProtoMember(6, Name = "userId")]
        public long UserId
        {
            get => this.__pbn__UserId.GetValueOrDefault();
            set => this.__pbn__UserId = value;
        }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Data and UserId are left out of the log; only the identifying fields are recorded.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Key, nameof(Key))
                .Property(Type, nameof(Type))
                .Property(Version, nameof(Version));
        }

        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        public bool ShouldSerializeUserId() => this.__pbn__UserId.HasValue;

        public void ResetUserId() => this.__pbn__UserId = new long?();
    }

    /// <summary>
    /// Same tags and rules as the create event; only the payload type default differs.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudUpdateEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;
        private long? __pbn__UserId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_UPDATE_EVENT)]
        public ProtoHubCloudPayloadType PayloadType
        {
            // Falls back to HUB_CLOUD_UPDATE_EVENT when the field was never set or received.
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_UPDATE_EVENT;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "type")]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "version")]
        public long Version { get; set; }

        [ProtoMember(5, IsRequired = true, Name = "data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Optional at tag 6, matching the create event; a missing id reads as 0.
        /// </summary>
        [ProtoMember(6, Name = "userId")]
        public long UserId
        {
            get => this.__pbn__UserId.GetValueOrDefault();
            set => this.__pbn__UserId = value;
        }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Key, nameof(Key))
                .Property(Type, nameof(Type))
                .Property(Version, nameof(Version));
        }

        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        public bool ShouldSerializeUserId() => this.__pbn__UserId.HasValue;

        public void ResetUserId() => this.__pbn__UserId = new long?();
    }

    /// <summary>
    /// Tag 4 here is lastVersion and there is no data field, so userId sits at tag 5. Code that
    /// handles all three events alike must not assume matching tags.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudRemoveEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoHubCloudPayloadType? __pbn__PayloadType;
        private long? __pbn__UserId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoHubCloudPayloadType.HUB_CLOUD_REMOVE_EVENT)]
        public ProtoHubCloudPayloadType PayloadType
        {
            // Falls back to HUB_CLOUD_REMOVE_EVENT while unset.
            get => this.__pbn__PayloadType ?? ProtoHubCloudPayloadType.HUB_CLOUD_REMOVE_EVENT;
            set
            {
                this.__pbn__PayloadType = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "type")]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(3, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Required and always written, even when 0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "lastVersion")]
        public long LastVersion { get; set; }

        [ProtoMember(5, Name = "userId")]
        public long UserId
        {
            get => this.__pbn__UserId.GetValueOrDefault();
            set => this.__pbn__UserId = value;
        }

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// The log records LastVersion where the other events record Version.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Key, nameof(Key))
                .Property(Type, nameof(Type))
                .Property(LastVersion, nameof(LastVersion));
        }

        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// False until UserId is assigned or read from the wire, so ResetUserId returns the field
        /// to absent.
        /// </summary>
        public bool ShouldSerializeUserId() => this.__pbn__UserId.HasValue;

        public void ResetUserId() => this.__pbn__UserId = new long?();
    }
}
