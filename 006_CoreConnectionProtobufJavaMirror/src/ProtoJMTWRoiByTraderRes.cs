/*
 * Defines the protobuf-net response that returns time-weighted ROI entries by trader in a repeated
 * field 2, plus an optional AllTimeRoi total in field 3. Each optional field keeps a nullable
 * backing field: the getter returns a fallback while it is unset, and ShouldSerialize decides
 * whether the field is written.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMTWRoiByTraderRes :  global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// A null value means unset: the getter returns the response type and field 1 is skipped.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_TW_ROI_BY_TRADER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_TW_ROI_BY_TRADER_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

            /// <summary>
            /// Never null, because the list is created with the object and has no setter.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, Name = @"roi")]
        public List<ProtoJMTWRoiByTrader> Roi { get; } = new List<ProtoJMTWRoiByTrader>();

        /// <summary>
        /// Unset reads as 0 and is not written; a decoded or assigned 0 still counts as set, so
        /// ShouldSerializeAllTimeRoi separates "absent" from "zero".
        /// </summary>
        private long? __pbn__AllTimeRoi;
        [global::ProtoBuf.ProtoMember(3, Name = @"allTimeRoi")]
        public long AllTimeRoi
        {
            get { return __pbn__AllTimeRoi ?? 0; }
            set { __pbn__AllTimeRoi = value; }
        }
        public bool ShouldSerializeAllTimeRoi() => __pbn__AllTimeRoi != null;
        public void ResetAllTimeRoi() => __pbn__AllTimeRoi = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Passes ShouldSerializeAllTimeRoi so the builder can distinguish an absent AllTimeRoi
        /// from a real 0.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(Roi, "Roi", ListPropertyOptions.UseEmptyList)
                .Property(AllTimeRoi, ShouldSerializeAllTimeRoi(), "AllTimeRoi");
        }
    }
}
