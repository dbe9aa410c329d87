/*
 * Describes a swap and dividend profile as a protobuf-net message. It has a required id and name,
 * an optional description and last-update time, and a repeated list of per-symbol entries of the
 * ProtoSwapAndDividendSymbol type. Optional members use nullable backing fields with
 * ShouldSerialize and Reset methods. Log passes every member, with presence flags where they
 * exist, into an IProtoLogBuilder chain.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSwapAndDividendProfile : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"swapAndDividendProfileId", IsRequired = true)]
        public long SwapAndDividendProfileId { get; set; }
        /// <summary>
        /// Required but with no initializer, so it is null until assigned.
        /// </summary>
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
        private string __pbn__Description;

        /// <summary>
        /// Unset reads as 0; assigning 0 still marks the field present, so it is written as field 4
        /// until ResetUtcLastUpdateTimestamp clears it.
        /// </summary>
        [ProtoMember(4, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Never null, because the list is created with the object and only its contents change;
        /// during deserialization each entry is appended to this instance, and an empty list writes
        /// nothing for field 5.
        /// </summary>
        [ProtoMember(5, Name = @"symbol")]
        public List<ProtoSwapAndDividendSymbol> Symbol { get; } = new List<ProtoSwapAndDividendSymbol>();

        /// <summary>
        /// Members are logged alphabetically by name; the symbol list goes through ListProperty
        /// with no options, and the timestamp goes to TimestampProperty with its presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    Description,
                    ShouldSerializeDescription(),
                    nameof(Description))
                .Property(
                    Name,
                    nameof(Name))
                .Property(
                    SwapAndDividendProfileId,
                    nameof(SwapAndDividendProfileId))
                .ListProperty(
                    Symbol,
                    nameof(Symbol),
                    ListPropertyOptions.None)
                .TimestampProperty(
                    UtcLastUpdateTimestamp,
                    ShouldSerializeUtcLastUpdateTimestamp(),
                    nameof(UtcLastUpdateTimestamp));
        }
    }
}
