/*
 * Protobuf-net request that names a source asset, a target asset, a trader login, a plant id and
 * an optional environment under code JM_GET_CONVERSION_RATE_REQ. The four required fields are
 * plain auto-properties written on every serialization. Only Environment uses a nullable backing
 * field with ShouldSerialize and Reset, and Log passes that field's set flag alongside its value.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetConversionRateReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.JM_GET_CONVERSION_RATE_REQ)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_CONVERSION_RATE_REQ;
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
        /// This class gives the required strings no default, so each stays null until assigned.
        /// </summary>
        [ProtoMember(2, Name = "fromAsset", IsRequired = true)]
        public string FromAsset { get; set; }

        [ProtoMember(3, Name = "toAsset", IsRequired = true)]
        public string ToAsset { get; set; }

        [ProtoMember(4, Name = "traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(5, Name = "plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [DefaultValue("")]
        [ProtoMember(6, Name = "environment")]
        public string Environment
        {
            // A null backing field reads as the DefaultValue, so callers must use
            // ShouldSerializeEnvironment to tell whether an environment was supplied.
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }

        public bool ShouldSerializeEnvironment()
        {
            return __pbn__Environment != null;
        }

        /// <summary>
        /// Clears back to unset, which drops field 6 from the next serialization.
        /// </summary>
        public void ResetEnvironment()
        {
            __pbn__Environment = null;
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Environment is the only property logged with a set flag; the four required values
            // are logged as they stand.
            protoLogger.Property(Environment, ShouldSerializeEnvironment(), nameof(Environment)).Property(PlantId, nameof(PlantId))
                .Property(TraderLogin, nameof(TraderLogin)).Property(FromAsset, nameof(FromAsset))
                .Property(ToAsset, nameof(ToAsset));
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;

        private string __pbn__Environment;
    }
}
