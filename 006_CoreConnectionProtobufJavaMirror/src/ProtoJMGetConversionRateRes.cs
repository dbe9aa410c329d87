/*
 * Protobuf-net response under code JM_GET_CONVERSION_RATE_RES with two rate fields: an obsolete
 * required long ConversionRate and an optional double Rate. Log records both and passes Rate's set
 * flag.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetConversionRateRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.JM_GET_CONVERSION_RATE_RES)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_CONVERSION_RATE_RES;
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
        /// Obsolete but still required, so field 2 is written on every serialization and is still
        /// logged.
        /// </summary>
        [Obsolete]
        [ProtoMember(2, Name = "conversionRate", IsRequired = true)]
        public long ConversionRate { get; set; }

        [ProtoMember(3, Name = "rate")]
        public double Rate
        {
            // An unset Rate reads 0.0 while ShouldSerializeRate is false; check that flag before
            // treating 0.0 as a real rate.
            get => __pbn__Rate.GetValueOrDefault();
            set => __pbn__Rate = value;
        }

        public bool ShouldSerializeRate()
        {
            return __pbn__Rate != null;
        }

        /// <summary>
        /// Returns Rate to unset, so field 3 is omitted on the next write.
        /// </summary>
        public void ResetRate()
        {
            __pbn__Rate = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(ConversionRate, nameof(ConversionRate))
                .Property(Rate, ShouldSerializeRate(), nameof(Rate));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;

        private double? __pbn__Rate;
    }
}
