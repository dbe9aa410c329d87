/*
 * Defines the protobuf-net response that carries time-weighted ROI entries per provider in a
 * repeated field 2. PayloadType reads as the response type when unset and is written only once
 * something sets it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMTWRoiByProviderRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// A null value means unset: the getter returns the response type and field 1 is skipped.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_TW_ROI_BY_PROVIDER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_TW_ROI_BY_PROVIDER_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Created with the object and get-only, so it is never null; an empty list writes nothing
        /// for field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"roi")]
        public List<ProtoJMTWRoiByProvider> Roi { get; } = new List<ProtoJMTWRoiByProvider>();

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Only the Roi list is logged; PayloadType is not.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(Roi, "Roi");
        }
    }
}
