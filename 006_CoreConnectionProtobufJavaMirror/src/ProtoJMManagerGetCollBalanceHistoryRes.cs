/*
 * Defines the response to the manager coll balance history request, holding repeated
 * ProtoJMCollBalanceHistory entries in protobuf-net field 2 beside the payload type in field 1.
 * The payload type reads back as the response's enum value until set, and logging covers just the
 * list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMManagerGetCollBalanceHistoryRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_COLL_BALANCE_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_GET_COLL_BALANCE_HISTORY_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        
        /// <summary>
        /// Readonly and created up front, so the property never returns null; protobuf-net adds
        /// decoded entries to this same list, and an empty reply leaves it empty.
        /// </summary>
        private readonly List<ProtoJMCollBalanceHistory> _collBalanceHistories = new List<ProtoJMCollBalanceHistory>();
        [ProtoMember(2, Name = @"collBalanceHistories")]
        public List<ProtoJMCollBalanceHistory> CollBalanceHistories => _collBalanceHistories;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(CollBalanceHistories, nameof(CollBalanceHistories));
        }
    }
}
