/*
 * Defines a request that sets the account SL equity threshold for one trader, named by login and
 * plant id, with an optional NewWay flag in protobuf-net field 5. The three data fields are
 * required, while NewWay keeps a nullable backing field so an unset flag is left off the wire and
 * reads as false.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMSetMirroringEquitySLReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_SET_MIRRORING_EQUITY_SL_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_SET_MIRRORING_EQUITY_SL_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// NewWay is logged without its presence flag, so an absent flag and an explicit false look
        /// the same in the log.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(PlantId, nameof(PlantId))
                .Property(AccountSlEquityThreshold, nameof(AccountSlEquityThreshold))
                .Property(TraderLogin, nameof(TraderLogin))
                .Property(NewWay, nameof(NewWay));
        }

        [ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }
        
        [ProtoMember(3, IsRequired = true, Name = @"plantId")]
        public string PlantId { get; set; }
        
        [ProtoMember(4, IsRequired = true, Name = @"accountSlEquityThreshold")]
        public long AccountSlEquityThreshold { get; set; }
        
        private bool? __pbn__NewWay;
        [ProtoMember(5, Name = @"newWay")]
        public bool NewWay { get => __pbn__NewWay ?? false; set => __pbn__NewWay = value; }
        public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
        public void ResetNewWay() => __pbn__NewWay = null;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
