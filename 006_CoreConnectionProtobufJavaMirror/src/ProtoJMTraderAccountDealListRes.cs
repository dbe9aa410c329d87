/*
 * Describes the protobuf response to the deal list request: a page of ProtoJMDeal entries and a
 * next cursor, with the payload type defaulting to JM_TRADER_ACCOUNT_DEAL_LIST_RES.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderAccountDealListRes : IExtensible, ILoggableProtoObject,
        IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private string __pbn__NextCursor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADER_ACCOUNT_DEAL_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_TRADER_ACCOUNT_DEAL_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// Field 3 is declared ahead of field 2, but protobuf-net writes by number. Unset and empty
        /// both read as "", but only an assigned cursor goes on the wire.
        /// </summary>
        [ProtoMember(3, Name = "nextCursor")]
        [DefaultValue("")]
        public string NextCursor
        {
            get => __pbn__NextCursor ?? "";
            set => __pbn__NextCursor = value;
        }

        public bool ShouldSerializeNextCursor()
        {
            return __pbn__NextCursor != null;
        }

        public void ResetNextCursor()
        {
            __pbn__NextCursor = null;
        }

        /// <summary>
        /// Logs the deal list first, then the cursor with its presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Deal)
                .Property(NextCursor, ShouldSerializeNextCursor())
                ;
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Read-only and created empty, so callers add deals to it and deserialization fills it in
        /// place; an empty list writes no field 2 entries.
        /// </summary>
        [ProtoMember(2, Name = "deal")]
        public List<ProtoJMDeal> Deal { get; } = new List<ProtoJMDeal>();
    }
}
