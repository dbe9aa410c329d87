/*
 * A protobuf-net request message that carries the full set of values for one symbol. That set is
 * an id, a name, a trading mode, a category and a series of profile, schedule and feed ids, in
 * fields 2 through 16. The payload-type tag in field 1 defaults to PROTO_RESTORE_SYMBOL_REQ. Every
 * one of the fifteen content fields is marked required. Log writes all fifteen to the builder in
 * one chained call.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRestoreSymbolReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_RESTORE_SYMBOL_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RESTORE_SYMBOL_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Each required long is written even when it is 0. A zero id therefore still reaches the
        /// receiver as an explicit value rather than as an absent field.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }
        /// <summary>
        /// A string field, so protobuf-net writes it as a length-prefixed UTF-8 value.
        /// </summary>
        [ProtoMember(3, Name = @"name", IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        /// An enum field, encoded on the wire as its integer value.
        /// </summary>
        [ProtoMember(4, Name = @"tradingMode", IsRequired = true)]
        public ProtoTradingMode TradingMode { get; set; }
        [ProtoMember(5, Name = @"symbolCategoryId", IsRequired = true)]
        public long SymbolCategoryId { get; set; }
        [ProtoMember(6, Name = @"defaultVolumeProfileId", IsRequired = true)]
        public long DefaultVolumeProfileId { get; set; }
        [ProtoMember(7, Name = @"defaultCommissionProfileId", IsRequired = true)]
        public long DefaultCommissionProfileId { get; set; }
        [ProtoMember(8, Name = @"defaultExecutionProfileId", IsRequired = true)]
        public long DefaultExecutionProfileId { get; set; }
        [ProtoMember(9, Name = @"defaultLeverageId", IsRequired = true)]
        public long DefaultLeverageId { get; set; }
        [ProtoMember(10, Name = @"defaultProtectionProfileId", IsRequired = true)]
        public long DefaultProtectionProfileId { get; set; }
        [ProtoMember(11, Name = @"defaultSwapFreeProfileId", IsRequired = true)]
        public long DefaultSwapFreeProfileId { get; set; }
        [ProtoMember(12, Name = @"defaultGSLScheduleId", IsRequired = true)]
        public long DefaultGSLScheduleId { get; set; }
        [ProtoMember(13, Name = @"scheduleProfileId", IsRequired = true)]
        public long ScheduleProfileId { get; set; }
        [ProtoMember(14, Name = @"priceLiquidityFeedId", IsRequired = true)]
        public long PriceLiquidityFeedId { get; set; }
        [ProtoMember(15, Name = @"tradeLiquidityFeedId", IsRequired = true)]
        public long TradeLiquidityFeedId { get; set; }
        [ProtoMember(16, Name = @"holidayProfileId", IsRequired = true)]
        public long HolidayProfileId { get; set; }

        /// <summary>
        /// Log covers every content field but not the payload-type tag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // Each Property call returns the builder, which lets the calls chain. The properties
            // go in alphabetical order by name, not in field-number order. A new field has to be
            // added to this chain by hand, or it will be missing from the log.
            builder.Property(DefaultCommissionProfileId, nameof(this.DefaultCommissionProfileId)).Property(DefaultExecutionProfileId, nameof(this.DefaultExecutionProfileId)).Property(DefaultGSLScheduleId, nameof(this.DefaultGSLScheduleId)).Property(DefaultLeverageId, nameof(this.DefaultLeverageId)).Property(DefaultProtectionProfileId, nameof(this.DefaultProtectionProfileId)).Property(DefaultSwapFreeProfileId, nameof(this.DefaultSwapFreeProfileId)).Property(DefaultVolumeProfileId, nameof(this.DefaultVolumeProfileId)).Property(HolidayProfileId, nameof(this.HolidayProfileId)).Property(Name, nameof(this.Name)).Property(PriceLiquidityFeedId, nameof(this.PriceLiquidityFeedId)).Property(ScheduleProfileId, nameof(this.ScheduleProfileId)).Property(SymbolCategoryId, nameof(this.SymbolCategoryId)).Property(SymbolId, nameof(this.SymbolId)).Property(TradeLiquidityFeedId, nameof(this.TradeLiquidityFeedId)).Property(TradingMode, nameof(this.TradingMode));
        }
        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;
    }

}
