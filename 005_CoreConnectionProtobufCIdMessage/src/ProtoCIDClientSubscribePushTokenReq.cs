/*
 * Defines the request message that registers a push registration token. It can also carry the
 * token it replaces, a localization, an operating system, a timezone shift and an application id.
 * Each optional field has a nullable backing store: the getter substitutes a default when it is
 * null, ShouldSerialize tells protobuf-net whether to write it, and Reset returns it to unset. Log
 * records the token and broker name unconditionally, and four other optional fields together with
 * their presence flags.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCIDClientSubscribePushTokenReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_CLIENT_SUBSCRIBE_PUSH_TOKEN_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// This field is required, so it is written even when empty. It is the only data field
        /// without a nullable backing store.
        /// </summary>
        [ProtoMember(2, Name = @"registrationToken", IsRequired = true)]
        public string RegistrationToken { get; set; }

        [ProtoMember(3, Name = @"oldRegistrationToken")]
        [DefaultValue("")]
        public string OldRegistrationToken
        {
            get => __pbn__OldRegistrationToken ?? "";
            set => __pbn__OldRegistrationToken = value;
        }

        public bool ShouldSerializeOldRegistrationToken() => __pbn__OldRegistrationToken != null;

        public void ResetOldRegistrationToken() => __pbn__OldRegistrationToken = null;

        private string __pbn__OldRegistrationToken;

        /// <summary>
        /// Marked obsolete but still a live field 4. Messages that set it keep serializing it, and
        /// Log still reads it.
        /// </summary>
        [ProtoMember(4, Name = @"brokerName")]
        [DefaultValue("")]
        [Obsolete]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;

        public void ResetBrokerName() => __pbn__BrokerName = null;

        private string __pbn__BrokerName;

        [ProtoMember(5, Name = @"localization")]
        [DefaultValue("")]
        public string Localization
        {
            get => __pbn__Localization ?? "";
            set => __pbn__Localization = value;
        }

        public bool ShouldSerializeLocalization() => __pbn__Localization != null;

        public void ResetLocalization() => __pbn__Localization = null;

        private string __pbn__Localization;

        [ProtoMember(6, Name = @"system")]
        [DefaultValue(ProtoCIDOperationSystem.ANDROID)]
        public ProtoCIDOperationSystem System
        {
            // An unset value reads as ANDROID, the declared default. A message that never sets
            // System therefore looks like an Android one through the getter; only
            // ShouldSerializeSystem reveals the difference.
            get => __pbn__System ?? ProtoCIDOperationSystem.ANDROID;
            set => __pbn__System = value;
        }


        public bool ShouldSerializeSystem() => __pbn__System != null;

        public void ResetSystem() => __pbn__System = null;

        private ProtoCIDOperationSystem? __pbn__System;

        [ProtoMember(7, Name = @"timezoneShift")]
        public long TimezoneShift
        {
            // There is no DefaultValue attribute, so the implicit default is 0. Unset, it reads 0
            // and is not written. Set explicitly to 0, ShouldSerializeTimezoneShift becomes true
            // and the zero is sent.
            get => __pbn__TimezoneShift ?? default;
            set => __pbn__TimezoneShift = value;
        }

        public bool ShouldSerializeTimezoneShift() => __pbn__TimezoneShift != null;

        public void ResetTimezoneShift() => __pbn__TimezoneShift = null;

        private long? __pbn__TimezoneShift;

        [ProtoMember(8, Name = @"applicationId")]
        [DefaultValue("")]
        public string ApplicationId
        {
            get => __pbn__ApplicationId ?? "";
            set => __pbn__ApplicationId = value;
        }

        public bool ShouldSerializeApplicationId() => __pbn__ApplicationId != null;

        public void ResetApplicationId() => __pbn__ApplicationId = null;

        private string __pbn__ApplicationId;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // BrokerName is logged through its getter without a presence flag, so an unset value
            // shows as empty. OldRegistrationToken is not logged at all.
            protoLogger.Property(RegistrationToken, nameof(RegistrationToken))
                .Property(BrokerName, nameof(BrokerName))
                .Property(ApplicationId, ShouldSerializeApplicationId(), nameof(ApplicationId))
                .Property(System, ShouldSerializeSystem(), nameof(System))
                .Property(Localization, ShouldSerializeLocalization(), nameof(Localization))
                .Property(TimezoneShift, ShouldSerializeTimezoneShift(), nameof(TimezoneShift));
        }
    }
}
