/*
 * Defines the protobuf-net request for time-weighted ROI by trader. It carries a repeated list of
 * traders, a required FromTimestamp, an optional ToTimestamp and an optional sharing code. Each
 * optional field keeps a nullable backing field: the getter returns a fallback (0 or "") while it
 * is null, ShouldSerialize reports whether it was set, and Reset makes it unset again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoJMTWRoiByTraderReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        /// <summary>
        /// A null value means unset: the getter yields this request's type and field 1 is not
        /// written.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_TW_ROI_BY_TRADER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_TW_ROI_BY_TRADER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Get-only and created with the object, so callers add traders to it instead of assigning
        /// a list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"trader")]
        public List<ProtoJMTrader> Trader { get; } = new List<ProtoJMTrader>();


        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        /// <summary>
        /// Unset reads as 0 and is skipped on write; setting 0 explicitly still writes field 4.
        /// </summary>
        private long? __pbn__ToTimestamp;
        [global::ProtoBuf.ProtoMember(4, Name = @"toTimestamp")]
        public long ToTimestamp
        {
            get { return __pbn__ToTimestamp ?? 0; }
            set { __pbn__ToTimestamp = value; }
        }
        public bool ShouldSerializeToTimestamp() => __pbn__ToTimestamp != null;
        public void ResetToTimestamp() => __pbn__ToTimestamp = null;

        /// <summary>
        /// Null means unset. Assigning "" writes an empty string for field 5, while assigning null
        /// acts like ResetSharingCode.
        /// </summary>
        private string __pbn__SharingCode;
        [global::ProtoBuf.ProtoMember(5, Name = @"sharingCode")]
        [global::System.ComponentModel.DefaultValue("")]
        public string SharingCode
        {
            get { return __pbn__SharingCode ?? ""; }
            set { __pbn__SharingCode = value; }
        }
        public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
        public void ResetSharingCode() => __pbn__SharingCode = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Passes each optional field's set flag so the builder can tell unset values from explicit
        /// ones; the required FromTimestamp passes none.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(Trader, "Trader", ListPropertyOptions.UseEmptyList)
                .Property(SharingCode, ShouldSerializeSharingCode(), "SharingCode")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
                .TimestampProperty(FromTimestamp,"FromTimestamp");
        }
    }
}
