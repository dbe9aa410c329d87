/*
 * Holds the response whose payload type defaults to JM_GET_TRADER_ROI_HISTORY_RES. It has a single
 * ROI list under tag 2. The list is get-only and created with the object, so callers add entries
 * and cannot replace it. An empty list writes nothing. The payload type alone is optional, through
 * a nullable backing field that ShouldSerializePayloadType checks. Log reports the list.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderRoiHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Stores undeclared wire fields so re-encoding keeps them.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_ROI_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter yields this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_ROI_HISTORY_RES;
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
        /// Shares its element type with the Roi list of the strategy provider response.
        /// </summary>
        [ProtoMember(2, Name = @"roi")]
        public List<ProtoJMTraderRoi> Roi { get; } = new List<ProtoJMTraderRoi>();

        public void Log(IProtoLogBuilder builder)
        {
            // PayloadType is not included in the log.
            builder.ListProperty(Roi, "Roi");
        }

        /// <summary>
        /// Throws OverflowException, rather than wrapping, for values outside the uint range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
