/*
 * Response to the paged profile list request: a list of profiles plus an optional cursor for the
 * next page. It exposes both through IPagedResponse, where Items is the same list instance as
 * Profile and the interface cursor turns an absent field into null. Presence of NextCursor is
 * tracked in a nullable field, so an explicit 0 is still written.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerCtidListRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IPagedResponse<ProtoCHCtidProfile>
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;
        private long? _nextCursor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_CTID_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_CTID_LIST_RES;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        [ProtoMember(2, Name="profile")]
        public List<ProtoCHCtidProfile> Profile { get; } = new List<ProtoCHCtidProfile>();

        [ProtoMember(3, Name = "nextCursor")]
        public long NextCursor
        {
            get => _nextCursor.GetValueOrDefault();
            set => _nextCursor = value;
        }
        public bool ShouldSerializeNextCursor() => _nextCursor.HasValue;
        public void ResetNextCursor() => _nextCursor = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(NextCursor, ShouldSerializeNextCursor())
            .ListProperty((IList<ProtoCHCtidProfile>) Profile, nameof(Profile));

        /// <summary>
        /// An unset cursor becomes null rather than 0: after ResetNextCursor this returns null,
        /// while after NextCursor = 0 it returns 0.
        /// </summary>
        long? IPagedResponse<ProtoCHCtidProfile>.NextCursor => this.ShouldSerializeNextCursor() ? NextCursor : (long?) null;

        /// <summary>
        /// Returns the Profile list itself, not a copy, so changes through Items show in Profile.
        /// </summary>
        public IList<ProtoCHCtidProfile> Items => Profile;
    }
}
