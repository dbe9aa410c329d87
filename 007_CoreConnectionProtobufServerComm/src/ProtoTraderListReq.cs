/*
 * A protobuf-net request tagged PROTO_TRADER_LIST_REQ that carries a required time range, plus an
 * optional group id and two optional flags. It also satisfies IProtoPerGroupListRequest. Each
 * optional member keeps a nullable backing field, so its getter returns 0 or false when unset,
 * while its ShouldSerialize method reports whether a value was assigned. Log passes those flags on
 * so unset members can be told apart from real zeros.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderListReq : IExtensible, ILoggableProtoObject, IHasPayloadType, IProtoPerGroupListRequest
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_TRADER_LIST_REQ when unset.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Both timestamps are required and are written even when 0. Log formats them with
        /// TimestampProperty rather than Property.
        /// </summary>
        [ProtoMember(2, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        [ProtoMember(4, Name = "groupId", IsRequired = false)]
        public long GroupId
        {
            // If GroupId is unset, it reads 0 and field 4 is left off the wire. Assigning 0 makes
            // ShouldSerializeGroupId true, so the field is written with value 0.
            get => __pbn__GroupId ?? default;
            set => __pbn__GroupId = value;
        }

        public bool ShouldSerializeGroupId() => __pbn__GroupId != null;
        /// <summary>
        /// Clears the field back to unset, which differs from assigning 0.
        /// </summary>
        public void ResetGroupId() => __pbn__GroupId = null;
        private long? __pbn__GroupId;

        [ProtoMember(5, Name = "hideIbParameters", IsRequired = false)]
        public bool HideIbParameters
        {
            // Reads false when unset. ShouldSerializeHideIbParameters tells an unset field apart
            // from an explicit false.
            get => __pbn__HideIbParameters ?? default;
            set => __pbn__HideIbParameters = value;
        }

        public bool ShouldSerializeHideIbParameters() => __pbn__HideIbParameters != null;
        public void ResetHideIbParameters() => __pbn__HideIbParameters = null;
        private bool? __pbn__HideIbParameters;

        [ProtoMember(6, Name = "onlySubAccounts", IsRequired = false)]
        public bool OnlySubAccounts
        {
            // Same pattern: the getter returns false when unset, and field 6 is written only after
            // an assignment, even an assignment of false.
            get => __pbn__OnlySubAccounts ?? default;
            set => __pbn__OnlySubAccounts = value;
        }

        public bool ShouldSerializeOnlySubAccounts() => __pbn__OnlySubAccounts != null;
        public void ResetOnlySubAccounts() => __pbn__OnlySubAccounts = null;
        private bool? __pbn__OnlySubAccounts;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder)
        {
            // The log order is FromTimestamp, the three optional members with their set flags,
            // then ToTimestamp.
            builder.TimestampProperty(FromTimestamp)
                .Property(GroupId, ShouldSerializeGroupId())
                .Property(HideIbParameters, ShouldSerializeHideIbParameters())
                .Property(OnlySubAccounts, ShouldSerializeOnlySubAccounts())
                .TimestampProperty(ToTimestamp);
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
