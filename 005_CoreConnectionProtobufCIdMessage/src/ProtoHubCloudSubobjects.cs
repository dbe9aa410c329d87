/*
 * Defines protobuf-net contracts for pieces nested inside other hub cloud messages. They are a
 * filter pairing an index name with a value, a stored value record with key, user, version and
 * optional deleted flag and data, and a full object with type, key, version and data. None of them
 * carries a payload type, so they are not addressed by the payload map. Each keeps unknown wire
 * fields through its extension object and can write its fields to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoHubCloudFilter : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Both fields are required strings; the log shows the pair as given.
            protoLogger
                .Property(IndexName, nameof(IndexName))
                .Property(IndexValue, nameof(IndexValue));
        }

        [ProtoMember(1, IsRequired = true, Name = "indexName")]
        public string IndexName { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "indexValue")]
        public string IndexValue { get; set; }
    }

    [ProtoContract]
    public class ProtoHubCloudValue : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Nullable so that an absent deleted flag can be told apart from an explicit false.
        /// </summary>
        private bool? __pbn__Deleted;
        private byte[] __pbn__Data;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "userId")]
        public long UserId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "version")]
        public long Version { get; set; }

        /// <summary>
        /// Optional at tag 4; reads false when absent.
        /// </summary>
        [ProtoMember(4, Name = "deleted")]
        public bool Deleted
        {
            get => this.__pbn__Deleted.GetValueOrDefault();
            set => this.__pbn__Deleted= value;
        }

        /// <summary>
        /// Optional at tag 5. It has no default substitution, so the getter returns null when no
        /// data was set or received.
        /// </summary>
        [ProtoMember(5, Name = "data")]
        public byte[] Data
        {
            get => this.__pbn__Data;
            set => this.__pbn__Data = value;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // For the two optional fields, each value is passed with its ShouldSerialize result,
            // so the builder knows whether the field was present. The required fields are passed
            // with no flag.
            builder
                .Property<byte[]>(Data, ShouldSerializeData(), nameof(Data))
                .Property(Deleted, ShouldSerializeDeleted(), nameof(Deleted))
                .Property(Key, nameof(Key))
                .Property(UserId, nameof(UserId))
                .Property(Version, nameof(Version));
        }

        public bool ShouldSerializeDeleted() => this.__pbn__Deleted.HasValue;

        public void ResetDeleted() => this.__pbn__Deleted = new bool?();

        /// <summary>
        /// True for any non-null array, including an empty one.
        /// </summary>
        public bool ShouldSerializeData() => this.__pbn__Data != null;

        public void ResetData() => this.__pbn__Data = null;
    }

    /// <summary>
    /// Every field is required, unlike ProtoHubCloudValue where deleted and data are optional.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudObject : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);


        /// <summary>
        /// Defaults to the watchlist type when not assigned.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "type")]
        public ProtoHubCloudObjectType Type { get; set; } = ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST;

        [ProtoMember(2, IsRequired = true, Name = "key")]
        public string Key { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "version")]
        public long Version { get; set; }

        [ProtoMember(4, IsRequired = true, Name = "data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// Data is not logged; only type, key and version are.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Key, nameof(Key))
                .Property(Type, nameof(Type))
                .Property(Version, nameof(Version));
        }
    }
}
