/*
 * Describes a named dynamic leverage as a protobuf-net message. It holds a required id and name,
 * an optional description, an optional last-update timestamp and a repeated list of
 * ProtoDynamicLeverageTier entries. The optional members keep their presence in nullable backing
 * fields read by the ShouldSerialize methods. Log passes each value with that flag and hands the
 * tier list to the builder's ListProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDynamicLeverage : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, Name = @"leverageId", IsRequired = true)]
        public long LeverageId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }

        public bool ShouldSerializeDescription() => __pbn__Description != null;

        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// Tiers has no setter and starts as an empty list, so it is never null. protobuf-net
        /// appends decoded tier entries to this list, and an empty list puts no tag 4 on the wire.
        /// </summary>
        [ProtoMember(4, Name = @"tiers")]
        public List<ProtoDynamicLeverageTier> Tiers { get; } = new List<ProtoDynamicLeverageTier>();

        private string __pbn__Description;

        [ProtoMember(5, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            // Reads 0 when unset, so an absent timestamp looks the same as an explicit zero. Check
            // ShouldSerializeUtcLastUpdateTimestamp to tell them apart.
            get => __pbn__UtcLastUpdateTimestamp ?? default;
            set => __pbn__UtcLastUpdateTimestamp = value;
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;

        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        private long? __pbn__UtcLastUpdateTimestamp;


        /// <summary>
        /// Logs all the properties.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            // UtcLastUpdateTimestamp is logged through TimestampProperty rather than Property,
            // together with its presence flag.
            builder
                .Property(Description, this.ShouldSerializeDescription(), nameof(Description))
                .Property(LeverageId, nameof(LeverageId))
                .Property(Name, nameof(Name))
                .ListProperty(Tiers, nameof(Tiers))
                .TimestampProperty(UtcLastUpdateTimestamp, this.ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
