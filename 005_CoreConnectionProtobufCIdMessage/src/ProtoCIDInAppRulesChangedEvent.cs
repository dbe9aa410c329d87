/*
 * Event message with no data fields: only the payload-type tag in field 1, which defaults to
 * CID_IN_APP_RULES_CHANGED_EVENT. It implements IHasPayloadType but not ILoggableProtoObject, so
 * it has no Log method, and its type is its only content.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDInAppRulesChangedEvent : global::ProtoBuf.IExtensible, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_IN_APP_RULES_CHANGED_EVENT)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_IN_APP_RULES_CHANGED_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        /// <summary>
        /// With PayloadType unset this returns false, so a default instance serializes with field 1
        /// omitted. Deserializing into this class still yields the event type through the getter's
        /// fallback.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
