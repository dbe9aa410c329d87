/*
 * Carries an execution profile as a protobuf-net message and logs its fields. The id, name, both
 * delays and both policies are required and always written. The description, timestamp and
 * condition volume are optional, each held in a nullable backing field whose ShouldSerialize
 * method decides whether protobuf-net writes it. Fields read from the wire that the class does not
 * declare are kept in the extension object.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExecutionProfile : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"executionProfileId", IsRequired = true)]
        public long ExecutionProfileId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"description"), DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        private string __pbn__Description;

        /// <summary>
        /// Both delays are unsigned and required, so they are always written, as 0 when never set;
        /// this class stores them as given without relating the minimum to the maximum.
        /// </summary>
        [ProtoMember(4, Name = @"minBookBDelay", IsRequired = true)]
        public uint MinBookBDelay { get; set; }

        [ProtoMember(5, Name = @"maxBookBDelay", IsRequired = true)]
        public uint MaxBookBDelay { get; set; }

        /// <summary>
        /// Starts as BOOKA, so an instance that never sets a policy still sends BOOKA.
        /// </summary>
        [ProtoMember(6, Name = @"executionPolicy", IsRequired = true)]
        public ProtoExecutionPolicy ExecutionPolicy { get; set; } = ProtoExecutionPolicy.BOOKA;

        /// <summary>
        /// Has no initializer, so it starts as the enum's zero value, and because the field is
        /// required that value is written.
        /// </summary>
        [ProtoMember(7, Name = @"gslExecutionPolicy", IsRequired = true)]
        public ProtoGSLExecutionPolicy GslExecutionPolicy { get; set; }

        [ProtoMember(8, Name = @"utcLastUpdateTimestamp", IsRequired = false)]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Reads as 0 when unset; ShouldSerializeConditionVolumeUsd tells an explicit 0, which is
        /// written, from an absent value, which is not.
        /// </summary>
        [ProtoMember(9, Name = @"conditionVolumeUsd", IsRequired = false)]
        public long ConditionVolumeUsd
        {
            get => __pbn__ConditionVolumeUsd.GetValueOrDefault();
            set => __pbn__ConditionVolumeUsd = value;
        }
        public bool ShouldSerializeConditionVolumeUsd() => __pbn__ConditionVolumeUsd != null;
        public void ResetConditionVolumeUsd() => __pbn__ConditionVolumeUsd = null;
        private long? __pbn__ConditionVolumeUsd;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Optional fields pass their presence flag along with the value; calls run in alphabetical
        /// order and the timestamp uses TimestampProperty.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(ConditionVolumeUsd, ShouldSerializeConditionVolumeUsd(), nameof(ConditionVolumeUsd))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(ExecutionPolicy, nameof(ExecutionPolicy))
                .Property(ExecutionProfileId, nameof(ExecutionProfileId))
                .Property(GslExecutionPolicy, nameof(GslExecutionPolicy))
                .Property(MaxBookBDelay, nameof(MaxBookBDelay))
                .Property(MinBookBDelay, nameof(MinBookBDelay))
                .Property(Name, nameof(Name))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
