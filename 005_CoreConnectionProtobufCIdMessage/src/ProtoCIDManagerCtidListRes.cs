/*
 * Response to the paged record list request: a list of records plus an optional cursor for the
 * next page. IPagedResponse exposes the same list as Items and reports an absent cursor as null.
 * NextCursor presence is tracked in a nullable field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerCtidListRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IPagedResponse<ProtoCIDCtid>
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        private long? _nextCursor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_CTID_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CID_MANAGER_CTID_LIST_RES;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        [ProtoMember(2, Name="profile")]
        public List<ProtoCIDCtid> Profile { get; } = new List<ProtoCIDCtid>();

        [ProtoMember(3, Name = "nextCursor")]
        public long NextCursor
        {
            get => _nextCursor.GetValueOrDefault();
            set => _nextCursor = value;
        }
        public bool ShouldSerializeNextCursor() => _nextCursor.HasValue;
        public void ResetNextCursor() => _nextCursor = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// The cursor is logged with its presence flag, and the list is cast to IList to be logged
        /// by name.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(NextCursor, ShouldSerializeNextCursor())
            .ListProperty((IList<ProtoCIDCtid>) Profile, nameof(Profile));

        /// <summary>
        /// Returns the Profile list itself, so additions through Items show in Profile.
        /// </summary>
        public IList<ProtoCIDCtid> Items => Profile;

        /// <summary>
        /// Gives null when the cursor is absent and the stored value otherwise; an explicit 0 stays
        /// 0.
        /// </summary>
        long? IPagedResponse<ProtoCIDCtid>.NextCursor => this.ShouldSerializeNextCursor() ? NextCursor : (long?) null;
    }
}
