/*
 * Response listing trader login numbers as a repeated long field. Its own payload type falls back
 * to the matching response constant when unassigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetAccountListLinkedToCtidRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ProtoCHPayloadType? _payloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_ACCOUNT_LIST_LINKED_TO_CTID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => _payloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_ACCOUNT_LIST_LINKED_TO_CTID_RES;
            set => _payloadType = value;
        }
        public bool ShouldSerializePayloadType() => _payloadType.HasValue;
        public void ResetPayloadType() => _payloadType = null;

        [ProtoMember(2, Name="traderLogin")]
        public long[] TraderLogin { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// Casts the array to IList&lt;long&gt; so it can be logged as a list with each value
        /// shown; a null array stays null through the cast.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .ListProperty((IList<long>) TraderLogin, nameof(TraderLogin), ListPropertyOptions.ShowValues);
    }
}
