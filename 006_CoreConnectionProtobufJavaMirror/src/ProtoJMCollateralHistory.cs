/*
 * Protobuf message for one collateral change: a required creation timestamp, required deltas for
 * limit and collateral, and an optional comment. The comment is backed by a nullable string, so
 * "not sent" differs from an empty string, and Log passes that presence flag along.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCollateralHistory : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private string __pbn__Comment;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, IsRequired = true, Name = @"createTimestamp")]
        public long CreateTimestamp{ get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"deltaLimitInUsd")]
        public long DeltaLimitInUsd{ get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"deltaCollateralInUsd")]
        public long DeltaCollateralInUsd{ get; set; }

        /// <summary>
        /// The empty-string default declared here matches what the getter returns for an unset
        /// comment.
        /// </summary>
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"comment")]
        public string Comment
        {
            // Returns an empty string when unset, so callers never receive null from this
            // property.
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        public void Log(IProtoLogBuilder builder)
        {
            // CreateTimestamp goes through TimestampProperty rather than the plain Property call
            // used for the other values.
            builder.Property(Comment, ShouldSerializeComment(), "Comment")
                .TimestampProperty(CreateTimestamp, "CreateTimestamp")
                .Property(DeltaCollateralInUsd, "DeltaCollateralInUsd")
                .Property(DeltaLimitInUsd, "DeltaLimitInUsd");
        }
    }
}
