/*
 * Encodes a protection profile as a protobuf-net message. Every field except the description and
 * the last-update timestamp is required and always written, including the three unsigned distances
 * and the integer tolerance. The two optional fields use nullable backing fields with
 * ShouldSerialize and Reset methods, which let protobuf-net and callers tell absent from default.
 * Log hands each value to the log builder by name.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoProtectionProfile : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"protectionProfileId", IsRequired = true)]
        public long ProtectionProfileId { get; set; }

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

        [ProtoMember(4, Name = @"gslCharge", IsRequired = true)]
        public long GslCharge { get; set; }

        /// <summary>
        /// SlDistance, TpDistance and GslDistance are uint, so negative values cannot be set, and
        /// each is written as 0 when never assigned.
        /// </summary>
        [ProtoMember(5, Name = @"slDistance", IsRequired = true)]
        public uint SlDistance { get; set; }

        [ProtoMember(6, Name = @"tpDistance", IsRequired = true)]
        public uint TpDistance { get; set; }

        [ProtoMember(7, Name = @"gslDistance", IsRequired = true)]
        public uint GslDistance { get; set; }

        /// <summary>
        /// Starts as SYMBOL_DISTANCE_IN_POINTS, which a new instance sends unless changed.
        /// </summary>
        [ProtoMember(8, Name = @"distanceSetIn", IsRequired = true)]
        public ProtoSymbolDistanceType DistanceSetIn { get; set; } = ProtoSymbolDistanceType.SYMBOL_DISTANCE_IN_POINTS;

        /// <summary>
        /// Unlike the distances above, Tolerance is a signed int.
        /// </summary>
        [ProtoMember(9, Name = @"tolerance", IsRequired = true)]
        public int Tolerance { get; set; }

        [ProtoMember(10, Name = @"utcLastUpdateTimestamp", IsRequired = false)]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Optional Description and the timestamp carry their presence flags, while required fields
        /// go by value only, in alphabetical order.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(DistanceSetIn, nameof(DistanceSetIn))
                .Property(GslCharge, nameof(GslCharge))
                .Property(GslDistance, nameof(GslDistance))
                .Property(Name, nameof(Name))
                .Property(ProtectionProfileId, nameof(ProtectionProfileId))
                .Property(SlDistance, nameof(SlDistance))
                .Property(Tolerance, nameof(Tolerance))
                .Property(TpDistance, nameof(TpDistance))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
