/*
 * Response with no fields besides its payload-type tag, exposed as a uint through the explicit
 * IHasPayloadType member. It has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerFullCtidRes : IExtensible, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.MANAGER_CID_FULL_CID_RES)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.MANAGER_CID_FULL_CID_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// This is false on a new instance, so nothing is written for field 1 unless PayloadType
        /// was assigned. The getter then falls back to MANAGER_CID_FULL_CID_RES.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
