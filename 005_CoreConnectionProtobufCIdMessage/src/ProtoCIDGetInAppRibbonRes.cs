/*
 * Response carrying the ribbon text as an optional string in field 2, after the payload-type tag
 * in field 1. Like the payload type, the ribbon keeps a nullable backing field that stays null
 * until a value is read or assigned. The Reset methods return either one to its unset state.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDGetInAppRibbonRes : global::ProtoBuf.IExtensible, C.ILoggableProtoObject, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_GET_IN_APP_RIBBON_RES)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_GET_IN_APP_RIBBON_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        [global::ProtoBuf.ProtoMember(2, Name = "ribbon")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Ribbon
        {
            // When field 2 is absent after deserialization, the backing field stays null, so
            // callers see "" here. They must use ShouldSerializeRibbon to tell an absent ribbon
            // from an empty one.
            get { return __pbn__Ribbon ?? ""; }
            set { __pbn__Ribbon = value; }
        }
        public bool ShouldSerializeRibbon() => __pbn__Ribbon != null;
        public void ResetRibbon() => __pbn__Ribbon = null;
        private string __pbn__Ribbon;

        /// <summary>
        /// Passes the set flag alongside the value, so an absent ribbon and an empty one reach the
        /// builder differently.
        /// </summary>
        public void Log(C.IProtoLogBuilder builder) =>
            builder
                .Property(Ribbon, ShouldSerializeRibbon(), nameof(Ribbon));

        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
