/*
 * Defines the protobuf-net reply holding a list of ProtoJMTraderStatistics entries in repeated
 * field 2, plus the usual optional payload type in field 1. The list is created with the object
 * and has no setter, so it is never null. Deserialization and callers add entries to it in place,
 * and an empty list writes nothing. Log passes the list with the LimitSize option.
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
    public class ProtoJMProviderStatisticsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_PROVIDER_STATISTICS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_PROVIDER_STATISTICS_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        [ProtoMember(2, Name = @"statistic")]
        public List<ProtoJMTraderStatistics> Statistic { get; } = new List<ProtoJMTraderStatistics>();

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(Statistic, nameof(Statistic), ListPropertyOptions.LimitSize);
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
