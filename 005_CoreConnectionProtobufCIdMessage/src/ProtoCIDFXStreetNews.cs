/*
 * Holds one news item for protobuf-net: a required id, title, date and URL that are always
 * written; optional text fields whose presence is tracked by nullable backing fields with
 * ShouldSerialize and Reset pairs; two repeated string lists; and an optional feed type. Log
 * reports a subset of these fields to the shared log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDFXStreetNews : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"newsId")]
        public string NewsId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"title")]
        public string Title { get; set; }

        [ProtoMember(3, Name = @"summary")]
        [DefaultValue("")]
        public string Summary
        {
            get => __pbn__Summary ?? "";
            set => __pbn__Summary = value;
        }

        public bool ShouldSerializeSummary() => __pbn__Summary != null;

        public void ResetSummary() => __pbn__Summary = null;

        private string __pbn__Summary;

        [ProtoMember(4, Name = @"html")]
        [DefaultValue("")]
        public string Html
        {
            get => __pbn__Html ?? "";
            set => __pbn__Html = value;
        }

        public bool ShouldSerializeHtml() => __pbn__Html != null;

        public void ResetHtml() => __pbn__Html = null;

        private string __pbn__Html;

        [ProtoMember(5, IsRequired = true, Name = @"publicationDate")]
        public long PublicationDate { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"url")]
        public string Url { get; set; }

        [ProtoMember(7, Name = @"imageUrl")]
        [DefaultValue("")]
        public string ImageUrl
        {
            get => __pbn__ImageUrl ?? "";
            set => __pbn__ImageUrl = value;
        }

        public bool ShouldSerializeImageUrl() => __pbn__ImageUrl != null;

        public void ResetImageUrl() => __pbn__ImageUrl = null;

        private string __pbn__ImageUrl;

        /// <summary>
        /// Get-only and created empty, so it is never null; protobuf-net adds decoded items to this
        /// instance, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(8, Name = @"symbol")]
        public List<string> Symbol { get; } = new List<string>();

        [ProtoMember(9, Name = @"country")]
        public List<string> Country { get; } = new List<string>();

        /// <summary>
        /// When unset, the getter returns default(ProtoCIDFXStreetNewsFeed), the enum's zero
        /// member; only ShouldSerializeFeedType tells that apart from a value that was assigned or
        /// received.
        /// </summary>
        [ProtoMember(10, Name = @"feedType")]
        [DefaultValue(ProtoCIDFXStreetNewsFeed.GENERAL_FEED)]
        public ProtoCIDFXStreetNewsFeed FeedType
        {
            get => __pbn__FeedType.GetValueOrDefault();
            set => __pbn__FeedType = value;
        }

        public bool ShouldSerializeFeedType() => __pbn__FeedType != null;

        public void ResetFeedType() => __pbn__FeedType = null;

        private ProtoCIDFXStreetNewsFeed? __pbn__FeedType;

        /// <summary>
        /// Symbol, Country and FeedType are not passed to the builder. Summary and Html go without
        /// a presence flag, so an unset one arrives as "" just like an explicit empty string, while
        /// ImageUrl carries its flag. Html goes through StringProperty with an extra argument of
        /// 50.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Title, "Title")
                .Property(ImageUrl, ShouldSerializeImageUrl(), "ImageUrl")
                .StringProperty(Html, "Html", 50)
                .Property(NewsId, "NewsId")
                .Property(Summary, "Summary")
                .Property(Url, "Url")
                .Property(PublicationDate, "PublicationDate");
        }
    }
}
