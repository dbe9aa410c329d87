/*
 * Holds the response whose payload type defaults to JM_GET_STRATEGY_PROVIDER_ROI_HISTORY_RES. It
 * has two ROI lists with different element types, under tags 2 and 3. Both lists are get-only and
 * created with the object; callers add entries and never assign the list. An empty list writes
 * nothing. Only the payload type has a nullable backing field, so it is the only member with
 * ShouldSerialize and Reset methods.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetStrategyProviderRoiHistoryRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_ROI_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter falls back to this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_ROI_HISTORY_RES;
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

        [ProtoMember(2, Name = @"roi")]
        public List<ProtoJMTraderRoi> Roi { get; } = new List<ProtoJMTraderRoi>();

        /// <summary>
        /// Filled independently of Roi. Log lists Roi first and then this list.
        /// </summary>
        [ProtoMember(3, Name = @"roiCommissionAdjusted")]
        public List<ProtoJMStrategyProviderRoi> RoiCommissionAdjusted { get; } = new List<ProtoJMStrategyProviderRoi>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Roi, "Roi")
                .ListProperty(RoiCommissionAdjusted, "RoiCommissionAdjusted");
        }

        /// <summary>
        /// The checked conversion throws OverflowException if the value falls outside the uint
        /// range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
