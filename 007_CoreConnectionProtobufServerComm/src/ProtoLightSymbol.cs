/*
 * Holds a symbol's light description as a protobuf-net message with three required members and
 * nine optional ones. Each optional member keeps a nullable or reference-typed backing field, so a
 * value that was never set can be told apart from one set to its default. The public getter hides
 * that difference by returning "" or the type's default. protobuf-net calls the ShouldSerialize
 * methods to decide which optional members to write, and Log passes the same presence flags to the
 * log builder alongside each value.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLightSymbol : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so protobuf-net can
        /// write them back when the object is serialized again; GetExtensionObject creates it only
        /// when asked to.
        /// </summary>
        private IExtension __pbn__extensionData;
        private string __pbn__Name;
        private string __pbn__Description;
        private string __pbn__Tags;
        private bool? __pbn__Favorite;
        private bool? __pbn__Enabled;
        private long? __pbn__BaseAssetId;
        private long? __pbn__QuoteAssetId;
        private string __pbn__Translation;
        private int? __pbn__UnifiedSymbolId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required members have no presence tracking, so they are written even when they hold 0,
        /// false or 0.0.
        /// </summary>
        [ProtoMember(1,Name = "id",IsRequired = true)]
        public long Id { get; set;}
  
        [ProtoMember(2,Name = "symbolCategoryId",IsRequired = true)]
        public long SymbolCategoryId { get; set;}
  
        [ProtoMember(3,Name = "sortingNumber",IsRequired = true)]
        public double SortingNumber { get; set;}
  
        /// <summary>
        /// For example, setting Name = "" stores "" rather than null, so ShouldSerializeName is
        /// true and the empty string is written. After ResetName the getter still returns "" but
        /// the member is left out.
        /// </summary>
        [ProtoMember(4,Name = "name",IsRequired = false)]
        [DefaultValue("")]
        public string Name
        {
            get { return __pbn__Name ?? ""; }
            set { __pbn__Name = value; }
        }
        public bool ShouldSerializeName() => __pbn__Name != null;
        public void ResetName() => __pbn__Name = null;
  
        [ProtoMember(5,Name = "description",IsRequired = false)]
        [DefaultValue("")]
        public string Description
        {
            get { return __pbn__Description ?? ""; }
            set { __pbn__Description = value; }
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
  
        [ProtoMember(6,Name = "tags",IsRequired = false)]
        [DefaultValue("")]
        public string Tags
        {
            get { return __pbn__Tags ?? ""; }
            set { __pbn__Tags = value; }
        }
        public bool ShouldSerializeTags() => __pbn__Tags != null;
        public void ResetTags() => __pbn__Tags = null;
  
        /// <summary>
        /// Setting Favorite = false marks it present even though the getter already returned false,
        /// so a written false and an omitted member differ on the wire while looking identical
        /// through the property.
        /// </summary>
        [ProtoMember(7,Name = "favorite",IsRequired = false)]
        public bool Favorite
        {
            get { return __pbn__Favorite.GetValueOrDefault(); }
            set { __pbn__Favorite = value; }
        }
        public bool ShouldSerializeFavorite() => __pbn__Favorite != null;
        public void ResetFavorite() => __pbn__Favorite = null;
  
        [ProtoMember(8,Name = "enabled",IsRequired = false)]
        public bool Enabled
        {
            get { return __pbn__Enabled.GetValueOrDefault(); }
            set { __pbn__Enabled = value; }
        }
        public bool ShouldSerializeEnabled() => __pbn__Enabled != null;
        public void ResetEnabled() => __pbn__Enabled = null;
  
        [ProtoMember(9,Name = "baseAssetId",IsRequired = false)]
        public long BaseAssetId
        {
            get { return __pbn__BaseAssetId.GetValueOrDefault(); }
            set { __pbn__BaseAssetId = value; }
        }
        public bool ShouldSerializeBaseAssetId() => __pbn__BaseAssetId != null;
        public void ResetBaseAssetId() => __pbn__BaseAssetId = null;
  
        [ProtoMember(10,Name = "quoteAssetId",IsRequired = false)]
        public long QuoteAssetId
        {
            get { return __pbn__QuoteAssetId.GetValueOrDefault(); }
            set { __pbn__QuoteAssetId = value; }
        }
        public bool ShouldSerializeQuoteAssetId() => __pbn__QuoteAssetId != null;
        public void ResetQuoteAssetId() => __pbn__QuoteAssetId = null;
  
        [ProtoMember(11,Name = "translation",IsRequired = false)]
        [DefaultValue("")]
        public string Translation
        {
            get { return __pbn__Translation ?? ""; }
            set { __pbn__Translation = value; }
        }
        public bool ShouldSerializeTranslation() => __pbn__Translation != null;
        public void ResetTranslation() => __pbn__Translation = null;
  
        /// <summary>
        /// UnifiedSymbolId is an int while the other ids here are long; when it is absent it reads
        /// as 0.
        /// </summary>
        [ProtoMember(12,Name = "unifiedSymbolId",IsRequired = false)]
        public int UnifiedSymbolId
        {
            get { return __pbn__UnifiedSymbolId.GetValueOrDefault(); }
            set { __pbn__UnifiedSymbolId = value; }
        }
        public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
        public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Optional members go with their ShouldSerialize result, so the log builder receives
            // whether each value was actually present; the three required members have no flag.
            // Members are listed in alphabetical order of their names, not by tag number.
            protoLogger.Property(BaseAssetId, ShouldSerializeBaseAssetId(), "BaseAssetId")
                .Property(Description, ShouldSerializeDescription(), "Description")
                .Property(Enabled, ShouldSerializeEnabled(), "Enabled")
                .Property(Favorite, ShouldSerializeFavorite(), "Favorite")
                .Property(Id, "Id")
                .Property(Name, ShouldSerializeName(), "Name")
                .Property(QuoteAssetId, ShouldSerializeQuoteAssetId(), "QuoteAssetId")
                .Property(SortingNumber, "SortingNumber")
                .Property(SymbolCategoryId, "SymbolCategoryId")
                .Property(Tags, ShouldSerializeTags(), "Tags")
                .Property(Translation, ShouldSerializeTranslation(), "Translation")
                .Property(UnifiedSymbolId, ShouldSerializeUnifiedSymbolId(), "UnifiedSymbolId");
        }
    }
}
