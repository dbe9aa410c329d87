/*
 * Declares two small protobuf-net contracts: one pairs a broker name with its short title, both
 * required, and the other holds a required preference name with an optional broker name. Each Log
 * sends its two fields to the builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDShortBrokerTitle : ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(2, Name = @"brokerTitleShort", IsRequired = true)]
        public string BrokerTitleShort { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(BrokerName)
                .Property(BrokerTitleShort);
        }
    }

    [ProtoContract]
    public class ProtoCIDPreferenceName : ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"preferenceName", IsRequired = true)]
        public string PreferenceName { get; set; }

        /// <summary>
        /// An empty BrokerName equals the declared default and is not serialized.
        /// </summary>
        [ProtoMember(2, Name = @"brokerName")]
        [ValueSemantics(ValueSemanticsType.Optional), DefaultValue("")]
        public string BrokerName { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(BrokerName)
                .Property(PreferenceName);
        }
    }
}
