/*
 * Models a price stream and its per-symbol markups as two protobuf-net messages, with
 * ProtoPriceStream holding a repeated list of ProtoPriceStreamSymbol entries. The stream's id and
 * name are required, while its description, deleted flag and last-update time are optional
 * nullable fields whose presence feeds serialization and logging. Each symbol entry requires its
 * symbol id and both markups and has an optional relative-markup flag. The stream's Log passes the
 * list to ListProperty and the update time to TimestampProperty, so the builder formats them
 * instead of printing raw values.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoPriceStream : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private string __pbn__Description;
        private bool? __pbn__Deleted;
        private long? __pbn__UtcLastUpdateTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"priceStreamId")]
        public long PriceStreamId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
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


        [ProtoMember(4, Name = @"deleted")]
        public bool Deleted
        {
            get => __pbn__Deleted ?? default;
            set => __pbn__Deleted = value;
        }

        public bool ShouldSerializeDeleted() => __pbn__Deleted != null;

        public void ResetDeleted() => __pbn__Deleted = null;
        

        [ProtoMember(5, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            // An unset value reads as 0; Log passes the presence flag so the builder can skip or
            // mark an absent timestamp instead of formatting 0.
            get => __pbn__UtcLastUpdateTimestamp ?? default;
            set => __pbn__UtcLastUpdateTimestamp = value;
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;

        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;


        /// <summary>
        /// Get-only and created empty, so protobuf-net adds decoded entries to this same list. An
        /// empty list writes nothing for field 6, and callers add or remove entries instead of
        /// assigning a new list.
        /// </summary>
        [ProtoMember(6, Name = @"priceStreamSymbol")]
        public List<ProtoPriceStreamSymbol> PriceStreamSymbol { get; } =
            new List<ProtoPriceStreamSymbol>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Deleted, ShouldSerializeDeleted(), "Deleted")
                .Property(Description, ShouldSerializeDescription(), "Description")
                .Property(Name, "Name")
                .Property(PriceStreamId, "PriceStreamId")
                .ListProperty(PriceStreamSymbol, "PriceStreamSymbol")
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(),
                    "UtcLastUpdateTimestamp");
        }
    }

    [ProtoContract]
    public class ProtoPriceStreamSymbol : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private bool? __pbn__MarkupIsRelative;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// BidMarkup and AskMarkup are signed ints, so a markup can be negative; MarkupIsRelative
        /// travels alongside them, and nothing in this class applies it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"bidMarkup")]
        public int BidMarkup { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"askMarkup")]
        public int AskMarkup { get; set; }

        [ProtoMember(4, Name = @"markupIsRelative")]
        public bool MarkupIsRelative
        {
            get => __pbn__MarkupIsRelative ?? default;
            set => __pbn__MarkupIsRelative = value;
        }

        public bool ShouldSerializeMarkupIsRelative() => __pbn__MarkupIsRelative != null;

        public void ResetMarkupIsRelative() => __pbn__MarkupIsRelative = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // MarkupIsRelative is logged without its presence flag, so an unset flag appears as
            // false.
            protoLogger.Property(SymbolId, "SymbolId")
                .Property(MarkupIsRelative, "MarkupIsRelative")
                .Property(AskMarkup, "AskMarkup")
                .Property(BidMarkup, "BidMarkup");
        }
    }
}
