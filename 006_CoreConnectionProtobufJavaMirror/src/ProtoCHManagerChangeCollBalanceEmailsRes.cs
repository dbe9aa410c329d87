/*
 * Response message whose only field is its payload type. The type tag defaults to a fixed response
 * constant, and any unknown fields are held in a protobuf-net extension store.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerChangeCollBalanceEmailsRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// GetExtensionObject creates this store on demand to hold fields this contract does not
        /// map, so they survive a read and rewrite.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_CHANGE_COLL_BALANCE_EMAILS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_CHANGE_COLL_BALANCE_EMAILS_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Field 1 is written only after PayloadType has been explicitly set.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
