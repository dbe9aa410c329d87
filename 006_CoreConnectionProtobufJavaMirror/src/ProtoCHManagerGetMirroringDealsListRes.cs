/*
 * Response page of mirroring deals. Repeated field 2 holds the deals, and optional field 3 holds a
 * next cursor. Log sends the list through ListProperty and the cursor with its presence flag.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetMirroringDealsListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_DEALS_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_DEALS_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Created with the object and get-only, so readers never see null. An empty page
        /// serializes no field 2 entries.
        /// </summary>
        [ProtoMember(2, Name = "mirroringDeal")]
        public List<ProtoCHManagerMirroringDeal> MirroringDeal{ get;} = new List<ProtoCHManagerMirroringDeal>();

        /// <summary>
        /// If the sender never set it, the getter reads 0 and ShouldSerializeNextCursor is false.
        /// That method is the only way to tell an absent cursor from a zero one.
        /// </summary>
        [ProtoMember(3, Name = "nextCursor")]
        public long NextCursor
        {
            get => __pbn__NextCursor.GetValueOrDefault();
            set => __pbn__NextCursor = value;
        }
        public bool ShouldSerializeNextCursor() => __pbn__NextCursor != null;
        public void ResetNextCursor() => __pbn__NextCursor = null;
        private long? __pbn__NextCursor;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(MirroringDeal, nameof (MirroringDeal))
                .Property(NextCursor, ShouldSerializeNextCursor(), nameof (NextCursor));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
