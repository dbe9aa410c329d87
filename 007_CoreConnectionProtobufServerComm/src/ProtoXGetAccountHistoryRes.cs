/*
 * Response message holding two lists, ProtoDepositWithdraw entries as field 3 and
 * ProtoBonusDepositWithdraw entries as field 4, plus a payload type reading as
 * PROTO_XGET_ACCOUNT_HISTORY_RES until set; Log passes both lists to the builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoXGetAccountHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_XGET_ACCOUNT_HISTORY_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_XGET_ACCOUNT_HISTORY_RES;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        public void Log(IProtoLogBuilder builder)
        {
            // The bonus list is logged before the other one, the reverse of their field order.
            builder
                .ListProperty(BonusDepositWithdraw, nameof(BonusDepositWithdraw))
                .ListProperty(DepositWithdraw, nameof(DepositWithdraw));
        }

        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        /// <summary>
        /// No member takes number 2, so a field 2 arriving on the wire is kept in the extension
        /// data instead of being read into a property.
        /// </summary>
        [ProtoMember(3, Name = "depositWithdraw")]
        public List<ProtoDepositWithdraw> DepositWithdraw { get; } = new List<ProtoDepositWithdraw>();

        /// <summary>
        /// Like DepositWithdraw, get-only and never null.
        /// </summary>
        [ProtoMember(4, Name = "bonusDepositWithdraw")]
        public List<ProtoBonusDepositWithdraw> BonusDepositWithdraw { get; } = new List<ProtoBonusDepositWithdraw>();
    }
}
