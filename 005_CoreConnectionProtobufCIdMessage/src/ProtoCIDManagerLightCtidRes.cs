/*
 * Response returning a list of ProtoCIDLightCtid entries plus a HasMore flag, tagged
 * MANAGER_CID_LIGHT_CID_RES. protobuf-net fills LightCtid during deserialization. HasMore uses a
 * nullable backing field, so an absent flag reads as false. Log records the flag with its set
 * state and the whole list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerLightCtidRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means field 3 was absent. HasMore then reads false, the same as an explicit false,
        /// and ShouldSerializeHasMore tells the two apart.
        /// </summary>
        private bool? __pbn__HasMore;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.MANAGER_CID_LIGHT_CID_RES)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.MANAGER_CID_LIGHT_CID_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        /// <summary>
        /// Created up front and getter-only, so it is never null. Decoded entries are appended to
        /// this list, and an empty list writes no field 2.
        /// </summary>
        [ProtoMember(2, Name = "lightCtid")]
        public List<ProtoCIDLightCtid> LightCtid { get; } = new List<ProtoCIDLightCtid>();

        [ProtoMember(3, Name = "hasMore")]
        public bool HasMore {
            get => __pbn__HasMore ?? false;
            set => __pbn__HasMore = value;
        }

        public bool ShouldSerializeHasMore() => __pbn__HasMore != null;
        public void ResetHasMore() => __pbn__HasMore = new bool?();

        public void Log(IProtoLogBuilder builder)
        {
            // The set flag for HasMore is passed because the getter alone cannot show whether
            // false was sent or just defaulted.
            builder
                .Property(HasMore, ShouldSerializeHasMore(), "HasMore")
                .ListProperty(LightCtid, "LightCtid");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
