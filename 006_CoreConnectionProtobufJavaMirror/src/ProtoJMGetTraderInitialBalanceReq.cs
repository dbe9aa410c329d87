/*
 * Defines a request that identifies a trader by a required login in field 2 and a required plant
 * id string in field 3, plus an optional sharing code in field 4. Log records the plant id,
 * sharing code and login in that order, which is not the field-number order.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMGetTraderInitialBalanceReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_INITIAL_BALANCE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_INITIAL_BALANCE_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so the login is written even when it is 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }

        [ProtoMember(4, Name = @"sharingCode"), DefaultValue("")]
        public string SharingCode
        {
            // A null backing value reads as an empty string, matching DefaultValue(""). Assigning
            // null through the setter therefore behaves like ResetSharingCode.
            get => __pbn__SharingCode ?? "";
            set { __pbn__SharingCode = value; }
        }

        /// <summary>
        /// Only null suppresses field 4. Assigning an empty string makes this true and writes an
        /// empty string.
        /// </summary>
        public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
        public void ResetSharingCode() => __pbn__SharingCode = null;
        private string __pbn__SharingCode;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PlantId, nameof(PlantId))
                .Property(SharingCode, ShouldSerializeSharingCode(), nameof(SharingCode))
                .Property(TraderLogin, nameof(TraderLogin));
        }
    }
}
