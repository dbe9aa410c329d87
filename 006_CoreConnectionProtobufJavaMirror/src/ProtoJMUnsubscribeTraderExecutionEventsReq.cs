/*
 * Defines a protobuf-net request that ends a trader's execution-event subscription. The trader is
 * identified by login and plant id in required fields 2 and 3, with an optional sharing code in
 * field 4. The payload type and the sharing code both use nullable backing fields, so unset values
 * stay off the wire and read back as their defaults. Log sends the sharing code through
 * SecureProperty rather than Property.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMUnsubscribeTraderExecutionEventsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_UNSUBSCRIBE_TRADER_EXECUTION_EVENTS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_UNSUBSCRIBE_TRADER_EXECUTION_EVENTS_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required fields 2 and 3 are written on every serialization, even when they hold default
        /// values.
        /// </summary>
        [ProtoMember(2, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(3, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        /// <summary>
        /// Null means "not set". The getter then returns "", and ShouldSerializeSharingCode writes
        /// field 4 only after a value, even "", has been assigned.
        /// </summary>
        private string __pbn__SharingCode;
        [ProtoMember(4, Name = @"sharingCode")]
        [System.ComponentModel.DefaultValue("")]
        public string SharingCode
        {
            get { return __pbn__SharingCode ?? ""; }
            set { __pbn__SharingCode = value; }
        }
        public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
        public void ResetSharingCode() => __pbn__SharingCode = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The sharing code goes to SecureProperty together with its presence flag, so the
            // builder handles it apart from the plain plant id and login.
            protoLogger
                .Property(this.PlantId, nameof(this.PlantId))
                .Property(this.TraderLogin, nameof(this.TraderLogin))
                .SecureProperty(this.SharingCode, ShouldSerializeSharingCode(), nameof(this.SharingCode))
                ;
        }
    }
}
