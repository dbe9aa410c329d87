/*
 * Defines the protobuf-net reply to the strategy provider statistics request. It holds a list of
 * ProtoJMTraderStatistics in repeated field 2 and the optional payload type in field 1, which
 * falls back to JM_STRATEGY_PROVIDER_STATISTICS_RES when unset. Log hands the whole list to the
 * builder under the name Statistic, with no list option given.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMStrategyProviderStatisticsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_STRATEGY_PROVIDER_STATISTICS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_STRATEGY_PROVIDER_STATISTICS_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Statistic, nameof(Statistic));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        [ProtoMember(2, Name = @"statistic")]
        public List<ProtoJMTraderStatistics> Statistic { get; } = new List<ProtoJMTraderStatistics>();
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
