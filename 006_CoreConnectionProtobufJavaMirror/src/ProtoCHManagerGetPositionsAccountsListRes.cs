/*
 * Response returning mirroring positions in repeated field 2, whose payload type defaults to
 * CH_MANAGER_GET_MIRRORING_POSITIONS_LIST_RES. Log hands the list to ListProperty.
 */
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetPositionsAccountsListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_POSITIONS_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_POSITIONS_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is get-only and created with the object, so it is never null. Deserialization
        /// appends to it. An empty list writes nothing for field 2 and reads back as empty.
        /// </summary>
        [ProtoMember(2, Name = "mirroringPosition")]
        public List<ProtoCHManagerMirroringPosition> MirroringPosition{ get;} = new List<ProtoCHManagerMirroringPosition>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(MirroringPosition, nameof (MirroringPosition));
        }

        /// <summary>
        /// Casts the enum to uint so dispatch code can read the tag without referencing the enum
        /// type.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
