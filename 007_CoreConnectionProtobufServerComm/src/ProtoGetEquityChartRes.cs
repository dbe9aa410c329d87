/*
 * Defines the protobuf-net reply that holds equity chart points as a repeated ProtoEquityChartData
 * field. The list is created with the object and has no setter, so callers and the deserializer
 * add points to that one instance, and an empty list means there are no points. The payload type
 * falls back to the equity-chart response constant, is written only when set, and is exposed as a
 * uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetEquityChartRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Has no access modifier, so it is private; it holds wire fields that this contract does
        /// not declare.
        /// </summary>
        IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_EQUITY_CHART_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_EQUITY_CHART_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }
        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        [ProtoMember(2, Name = "equityChartData")]
        public List<ProtoEquityChartData> EquityChartData { get; } = new List<ProtoEquityChartData>();

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(EquityChartData, "EquityChartData");
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
