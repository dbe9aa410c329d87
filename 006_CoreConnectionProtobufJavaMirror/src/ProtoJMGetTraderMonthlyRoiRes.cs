/*
 * Holds the response whose payload type defaults to JM_GET_TRADER_MONTHLY_ROI_RES. It has a single
 * list of monthly ROI entries under tag 2. The list is get-only and created with the object, so it
 * cannot be null or replaced. An empty list writes nothing. Only the payload type is optional,
 * through its nullable backing field. Log reports the list.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderMonthlyRoiRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Keeps wire fields this contract does not declare, so they round-trip.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_MONTHLY_ROI_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter falls back to this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_MONTHLY_ROI_RES;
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
        /// Its element type differs from the Roi lists in the other ROI responses.
        /// </summary>
        [ProtoMember(2, Name = @"roi")]
        public List<ProtoJMMonthlyTraderRoi> Roi { get; } = new List<ProtoJMMonthlyTraderRoi>();

        public void Log(IProtoLogBuilder builder)
        {
            // PayloadType is left out of the log.
            builder.ListProperty(Roi, "Roi");
        }

        /// <summary>
        /// Throws OverflowException, rather than wrapping, for out-of-range values.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
