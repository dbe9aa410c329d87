/*
 * Defines a protobuf-net message for a minimum spread setting: an on/off flag, a digit threshold
 * and a quote side, plus a Log method that passes all three to a log builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoMinimumSpreadConstraint : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps fields unknown to this contract so they survive reserialization.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"enabled", IsRequired = true)]
        public bool Enabled { get; set; }

        [ProtoMember(2, Name = @"thresholdDigits", IsRequired = true)]
        public uint ThresholdDigits { get; set; }

        /// <summary>
        /// Starts as BID, so a new object carries that side unless it is set.
        /// </summary>
        [ProtoMember(3, Name = @"bias", IsRequired = true)]
        public ProtoQuoteType Bias { get; set; } = ProtoQuoteType.BID;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Enabled, "Enabled")
                .Property(ThresholdDigits, "ThresholdDigits")
                .Property(Bias, "Bias");
        }
    }
}
