/*
 * Response message holding a list of ProtoGroupSymbolForCHub entries as field 2, plus a payload
 * type that reads as PROTO_GET_GROUP_SYMBOLS_FOR_CHUB_RES until set; Log hands the list to the log
 * builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetGroupSymbolsForCHubRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Wire fields that match no member are kept here, so they survive a read and rewrite.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = false, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_GROUP_SYMBOLS_FOR_CHUB_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_GROUP_SYMBOLS_FOR_CHUB_RES;
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Symbol, nameof(Symbol));
        }

        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);

        /// <summary>
        /// Marked obsolete, so any use of Symbol draws a compiler warning, yet it is still
        /// serialized and logged; being get-only and built with the object, it is never null.
        /// </summary>
        [ObsoleteAttribute]
        [ProtoMember(2, Name = "symbol", DataFormat = DataFormat.Default)]
        public List<ProtoGroupSymbolForCHub> Symbol { get; } = new List<ProtoGroupSymbolForCHub>();
    }
}
