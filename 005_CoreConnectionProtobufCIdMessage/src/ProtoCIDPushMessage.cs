/*
 * Declares a protobuf-net push notification contract with a required title and body and an
 * optional image URL and deep-link action; Log passes all four fields to the log builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDPushMessage : ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"title", IsRequired = true)]
        public string Title { get; set; }

        [ProtoMember(2, Name = @"body", IsRequired = true)]
        public string Body { get; set; }

        /// <summary>
        /// Empty strings here and on tag 4 equal the declared default and are skipped when
        /// serializing.
        /// </summary>
        [ProtoMember(3, Name = @"imageUrl")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string ImageUrl { get; set; }

        [ProtoMember(4, Name = @"deepLinkAction")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string DeepLinkAction { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Body)
                .Property(DeepLinkAction)
                .Property(ImageUrl)
                .Property(Title);
        }
    }
}
