/*
 * Defines a request that names one trader by login and plant id together with a time frame,
 * serialized by protobuf-net with fields 2 to 4 marked required and an optional sharing code in
 * field 5. Optional fields keep nullable backing storage so presence can be told apart from the
 * default, and Log reports the sharing code only together with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetPeriodTWRoiByTraderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_PERIOD_TW_ROI_BY_TRADER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_PERIOD_TW_ROI_BY_TRADER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// For a nullable enum, default is null, so this clears presence just like assigning null.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = default;
        [ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"timeFrameRoi")]
        public ProtoTimeFrameRoi TimeFrameRoi { get; set; }

        private string __pbn__SharingCode;
        [ProtoMember(5, Name = @"sharingCode")]
        [DefaultValue("")]
        public string SharingCode { get => __pbn__SharingCode ?? ""; set => __pbn__SharingCode = value; }
        
        public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
        public void ResetSharingCode() => __pbn__SharingCode = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(PlantId, nameof(PlantId))
                .Property(SharingCode, ShouldSerializeSharingCode(), nameof(SharingCode))
                .Property(TimeFrameRoi, nameof(TimeFrameRoi))
                .Property(TraderLogin, nameof(TraderLogin));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
