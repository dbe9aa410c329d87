/*
 * Defines the protobuf-net response that carries a list of ProtoManualDeal entries under tag 2,
 * with PayloadType reading PROTO_MANUAL_DEAL_LIST_RES when unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManualDealListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_MANUAL_DEAL_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANUAL_DEAL_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"deal")]

        public List<ProtoManualDeal> Deal { get; } = new List<ProtoManualDeal>();

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Passes ListPropertyOptions.None, unlike the dealing settings event, which passes
        /// CountOnly for its symbols.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.ListProperty(Deal, nameof(Deal), ListPropertyOptions.None);
    }
}
