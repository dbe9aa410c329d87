/*
 * Defines the protobuf-net reply to the trader account statistics request, holding a list of
 * ProtoJMTraderStatistics in repeated field 2 beside the optional payload type in field 1. A new
 * reply reports JM_TRADER_ACCOUNT_STATISTICS_RES without writing field 1, and the explicit
 * IHasPayloadType member casts that value to uint. Log hands the list to the builder under its
 * property name.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderAccountStatisticsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADER_ACCOUNT_STATISTICS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get
            {
                ProtoCHPayloadType? valueOrDefault = __pbn__PayloadType;
                return valueOrDefault.GetValueOrDefault(ProtoCHPayloadType.JM_TRADER_ACCOUNT_STATISTICS_RES);
            }
            set
            {
                __pbn__PayloadType = value;
            }
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Statistic, nameof(Statistic));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        [ProtoMember(2, Name = "statistic", DataFormat = DataFormat.Default)]
        public List<ProtoJMTraderStatistics> Statistic { get; } = new List<ProtoJMTraderStatistics>();
    }
}
