/*
 * Defines a protobuf-net request message with three optional account attributes. Each is stored in
 * a nullable field, so an unset attribute can be told apart from one set to its default. Getters
 * fall back to defaults, ShouldSerialize methods decide whether a field is written, and Reset
 * methods return it to unset. Log reports every value with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoChangeBasicAccountAttributesReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        private long? __pbn__DepositAssetId;
        private uint? __pbn__LeverageInCents;
        /// <summary>
        /// Nullable so that an account type that was never sent differs from one explicitly set to
        /// HEDGED. The getter alone cannot show that difference.
        /// </summary>
        private ProtoAccountType? __pbn__AccountType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CHANGE_BASIC_ACCOUNT_ATTRIBUTES_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CHANGE_BASIC_ACCOUNT_ATTRIBUTES_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        [ProtoMember(2, Name = "depositAssetId")]
        public long DepositAssetId
        {
            // Example: on a new instance this returns 0 and ShouldSerializeDepositAssetId is
            // false. After DepositAssetId = 0 it still returns 0, but the field is now written.
            get => __pbn__DepositAssetId ?? default(long);
            set => __pbn__DepositAssetId = value;
        }

        public bool ShouldSerializeDepositAssetId() => __pbn__DepositAssetId != null;

        public void ResetDepositAssetId() => __pbn__DepositAssetId = default(long?);

        [ProtoMember(3, Name = "leverageInCents")]
        public uint LeverageInCents
        {
            get => __pbn__LeverageInCents ?? default(uint);
            set => __pbn__LeverageInCents = value;
        }

        /// <summary>
        /// Example: after LeverageInCents = 0 this returns true and field 3 is written as 0. After
        /// ResetLeverageInCents it returns false again.
        /// </summary>
        public bool ShouldSerializeLeverageInCents() => __pbn__LeverageInCents != null;

        public void ResetLeverageInCents() => __pbn__LeverageInCents = default(uint?);

        [ProtoMember(4, Name = "accountType")]
        [DefaultValue(ProtoAccountType.HEDGED)]
        public ProtoAccountType AccountType
        {
            // With no account type assigned, this falls back to HEDGED, matching the DefaultValue
            // attribute.
            get => __pbn__AccountType ?? ProtoAccountType.HEDGED;
            set => __pbn__AccountType = value;
        }

        public bool ShouldSerializeAccountType() => __pbn__AccountType != null;

        /// <summary>
        /// Clears presence, so the next write omits field 4 and the getter returns HEDGED again.
        /// </summary>
        public void ResetAccountType() => __pbn__AccountType = default(ProtoAccountType?);

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // PayloadType is logged here as well, with its presence flag, which the other messages
            // in this set do not do.
            protoLogger
                .Property(DepositAssetId, ShouldSerializeDepositAssetId())
                .Property(AccountType, ShouldSerializeAccountType())
                .Property(LeverageInCents, ShouldSerializeLeverageInCents())
                .Property(PayloadType, ShouldSerializePayloadType());
        }
    }
}
