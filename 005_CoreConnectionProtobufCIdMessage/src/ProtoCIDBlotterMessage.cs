/*
 * Declares a protobuf-net contract for a blotter entry with two required text fields, title and
 * description, and six optional text fields, each bound to a fixed wire tag. Log passes all eight
 * properties through one fluent IProtoLogBuilder chain, so the entry can be logged like any other
 * ILoggableProtoObject.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDBlotterMessage : ILoggableProtoObject
    {
        /// <summary>
        /// IsRequired makes protobuf-net write this tag even when it holds a default value; tag
        /// numbers, not property names, identify fields on the wire, so they must not change.
        /// </summary>
        [ProtoMember(1, Name = @"title", IsRequired = true)]
        [NotNull]
        public string Title { get; set; }
        
        [ProtoMember(2,  Name = @"description", IsRequired = true)]
        [NotNull]
        public string Description { get; set; }

        /// <summary>
        /// An empty Body equals its DefaultValue and is left out of the serialized output; tags 4
        /// to 8 follow the same rule.
        /// </summary>
        [ProtoMember(3, Name = @"body")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Body { get; set; }
        
        [ProtoMember(4, Name = @"imageUrl")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string ImageUrl { get; set; }
        
        [ProtoMember(5, Name = @"action")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Action { get; set; }
        
        [ProtoMember(6, Name = @"direction")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Direction { get; set; }
        
        [ProtoMember(7, Name = @"symbol")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Symbol { get; set; }
        
        [ProtoMember(8, Name = @"asset")]
        [DefaultValue("")]
        [ValueSemantics(ValueSemanticsType.Optional)]
        public string Asset { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // The properties are chained in alphabetical name order, not tag order.
            builder.Property(Action)
                .Property(Asset)
                .Property(Body)
                .Property(Description)
                .Property(Direction)
                .Property(ImageUrl)
                .Property(Symbol)
                .Property(Title);
        }
    }
}
