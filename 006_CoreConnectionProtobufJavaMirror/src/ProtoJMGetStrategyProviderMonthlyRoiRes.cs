/*
 * Defines the protobuf-net response with two repeated ROI lists: field 2 holds
 * ProtoJMMonthlyTraderRoi items and field 3 holds ProtoJMMonthlyStrategyProviderRoi items.
 * PayloadType uses a nullable backing field, so it reads as the response type when unset and is
 * written only once something sets it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMGetStrategyProviderMonthlyRoiRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// A null value means unset: the getter falls back to the response type and field 1 is
        /// skipped on write.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_MONTHLY_ROI_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_PROVIDER_MONTHLY_ROI_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The list is get-only and created with the object, so it is never null; decoding fills it
        /// rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"roi")]
        public List<ProtoJMMonthlyTraderRoi> Roi { get; } = new List<ProtoJMMonthlyTraderRoi>();

        [global::ProtoBuf.ProtoMember(3, Name = @"roiCommissionAdjusted")]
        public List<ProtoJMMonthlyStrategyProviderRoi> RoiCommissionAdjusted { get; } = new List<ProtoJMMonthlyStrategyProviderRoi>();

        /// <summary>
        /// Logs both lists under their property names, including when they are empty.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Roi, "Roi")
                .ListProperty(RoiCommissionAdjusted, "RoiCommissionAdjusted");
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
