/*
 * Defines the protobuf-net reply to the trader statistics request. It has an optional payload type
 * in field 1, which falls back to JM_TRADER_STATISTICS_RES, and a repeated field 2 of
 * ProtoJMTraderStatistics entries. Unknown fields read from the wire are kept through the
 * extension object. Log passes the list under its property name with
 * ListPropertyOptions.LimitSize.
 */
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMTraderStatisticsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADER_STATISTICS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_TRADER_STATISTICS_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"statistic")]
        public List<ProtoJMTraderStatistics> Statistic { get; } = new List<ProtoJMTraderStatistics>();

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(Statistic, nameof(Statistic), ListPropertyOptions.LimitSize);
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
