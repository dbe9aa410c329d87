/*
 * Carries a swap-free profile as a protobuf-net message. The id, name, rollover commission, skip
 * days, charge period and RolloverCommission3Days are required and always written. The description
 * and last-update timestamp are optional, stored in nullable backing fields and written only when
 * their ShouldSerialize methods return true. Fields read from the wire that the class does not
 * declare are kept in the extension object.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSwapFreeProfile : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"swapFreeProfileId", IsRequired = true)]
        public long SwapFreeProfileId { get; set; }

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

        [ProtoMember(4, Name = @"rolloverCommission", IsRequired = true)]
        public long RolloverCommission { get; set; }

        /// <summary>
        /// SkipRolloverDays and RolloverChargePeriod are signed ints with no initializer, so both
        /// are sent as 0 unless set.
        /// </summary>
        [ProtoMember(5, Name = @"skipRolloverDays", IsRequired = true)]
        public int SkipRolloverDays { get; set; }

        [ProtoMember(6, Name = @"rolloverChargePeriod", IsRequired = true)]
        public int RolloverChargePeriod { get; set; }

        /// <summary>
        /// Holds a ProtoDayOfWeek value rather than a number and starts at MONDAY, which a new
        /// instance sends unless changed.
        /// </summary>
        [ProtoMember(7, Name = @"rolloverCommission3Days", IsRequired = true)]
        public ProtoDayOfWeek RolloverCommission3Days { get; set; } = ProtoDayOfWeek.MONDAY;

        [ProtoMember(8, Name = @"utcLastUpdateTimestamp", IsRequired = false)]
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
        /// Presence flags go only with the two optional fields, and the timestamp is passed to
        /// TimestampProperty.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(Name, nameof(Name))
                .Property(RolloverChargePeriod, nameof(RolloverChargePeriod))
                .Property(RolloverCommission, nameof(RolloverCommission))
                .Property(RolloverCommission3Days, nameof(RolloverCommission3Days))
                .Property(SkipRolloverDays, nameof(SkipRolloverDays))
                .Property(SwapFreeProfileId, nameof(SwapFreeProfileId))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
