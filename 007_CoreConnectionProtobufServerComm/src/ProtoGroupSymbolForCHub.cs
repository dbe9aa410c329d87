/*
 * Describes one symbol's settings within a group as a protobuf-net message. The group and symbol
 * ids, the enabled flag and the three swap values are required auto-properties that are always
 * written. The obsolete volume and rollover-commission fields use nullable backing fields with
 * ShouldSerialize and Reset methods, so they are written only when set. Log passes all ten
 * properties to the builder in alphabetical order, adding presence flags only for the optional
 * ones.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGroupSymbolForCHub : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Null means unset. The obsolete properties that use these fields read 0, or MONDAY for
        /// the rollover day, when nothing was assigned or received.
        /// </summary>
        private long? __pbn__MinVolume;
        
        private long? __pbn__MaxVolume;
        
        private long? __pbn__StepVolume;
        
        private ProtoDayOfWeek? __pbn__RolloverCommission3Days;

        [ProtoMember(1, Name = @"groupId", IsRequired = true)]
        public long GroupId { get; set; }
        
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }
        
        [ProtoMember(3, Name = @"enabled", IsRequired = true)]
        public bool Enabled { get; set; }
       
        [ProtoMember(4, Name = @"minVolume")]
        [Obsolete]
        public long MinVolume
        {
            get => __pbn__MinVolume ?? default(long);
            set => __pbn__MinVolume = value;
        }

        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;
        
        [ProtoMember(5, Name = @"maxVolume")]
        [Obsolete]
        public long MaxVolume
        {
            get => __pbn__MaxVolume ?? default(long);
            set => __pbn__MaxVolume = value;
        }

        public bool ShouldSerializeMaxVolume() => __pbn__MaxVolume != null;
        public void ResetMaxVolume() => __pbn__MaxVolume = null;
        
        /// <summary>
        /// Required doubles with no presence tracking, so a swap of 0.0 is always written and
        /// logged as a real value.
        /// </summary>
        [ProtoMember(6, Name = @"swapLong", IsRequired = true)]
        public double SwapLong { get; set; }
        
        [ProtoMember(7, Name = @"swapShort", IsRequired = true)]
        public double SwapShort { get; set; }
        
        [ProtoMember(8, Name = @"swapRollover3Days", IsRequired = true)]
        public ProtoDayOfWeek SwapRollover3Days { get; set; }
        
        [ProtoMember(9, Name = @"stepVolume")]
        [Obsolete]
        public long StepVolume
        {
            get => __pbn__StepVolume ?? default(long);
            set => __pbn__StepVolume = value;
        }

        public bool ShouldSerializeStepVolume() => __pbn__StepVolume != null;
        public void ResetStepVolume() => __pbn__StepVolume = null;

        /// <summary>
        /// When unset, or after ResetRolloverCommission3Days, it reads MONDAY, which matches its
        /// DefaultValue. Assigning MONDAY explicitly still marks it present, so it is then written.
        /// </summary>
        [ProtoMember(10, Name = @"rolloverCommission3Days")]
        [DefaultValue(ProtoDayOfWeek.MONDAY)]
        [Obsolete]
        public ProtoDayOfWeek RolloverCommission3Days
        {
          get => __pbn__RolloverCommission3Days ?? ProtoDayOfWeek.MONDAY;
          set => __pbn__RolloverCommission3Days = value;
        }
        public bool ShouldSerializeRolloverCommission3Days() => __pbn__RolloverCommission3Days != null;
        public void ResetRolloverCommission3Days() => __pbn__RolloverCommission3Days = null;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
          Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members go to the builder without a flag, and the four optional ones carry
        /// their ShouldSerialize result.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Enabled, nameof(Enabled))
                .Property(GroupId, nameof(GroupId))
                .Property(MaxVolume, ShouldSerializeMaxVolume(), nameof(MaxVolume))
                .Property(MinVolume, ShouldSerializeMinVolume(), nameof(MinVolume))
                .Property(RolloverCommission3Days, ShouldSerializeRolloverCommission3Days(), nameof(RolloverCommission3Days))
                .Property(StepVolume, ShouldSerializeStepVolume(), nameof(StepVolume))
                .Property(SwapLong, nameof(SwapLong))
                .Property(SwapRollover3Days, nameof(SwapRollover3Days))
                .Property(SwapShort, nameof(SwapShort))
                .Property(SymbolId, nameof(SymbolId));
        }
    }
}
