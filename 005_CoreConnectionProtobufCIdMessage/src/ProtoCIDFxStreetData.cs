/*
 * Holds one data point for protobuf-net: a required timestamp that is always written and two
 * optional double values whose presence is tracked by nullable backing fields, so a missing value
 * can be told apart from 0.0. Log passes both values with their presence flags and the timestamp
 * through TimestampProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDFxStreetData : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }

        /// <summary>
        /// Example: a point received with only actualValue leaves __pbn__ConsValue null, so
        /// ConsValue reads 0.0, ShouldSerializeConsValue returns false and re-serializing writes no
        /// field 2.
        /// </summary>
        [ProtoMember(2, Name = @"consValue")]
        public double ConsValue
        {
            get => __pbn__ConsValue.GetValueOrDefault();
            set => __pbn__ConsValue = value;
        }

        public bool ShouldSerializeConsValue() => __pbn__ConsValue != null;

        public void ResetConsValue() => __pbn__ConsValue = null;

        private double? __pbn__ConsValue;

        [ProtoMember(3, Name = @"actualValue")]
        public double ActualValue
        {
            get => __pbn__ActualValue.GetValueOrDefault();
            set => __pbn__ActualValue = value;
        }

        public bool ShouldSerializeActualValue() => __pbn__ActualValue != null;

        public void ResetActualValue() => __pbn__ActualValue = null;

        private double? __pbn__ActualValue;

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ActualValue, ShouldSerializeActualValue(), "ActualValue")
                .Property(ConsValue, ShouldSerializeConsValue(), "ConsValue")
                .TimestampProperty(Timestamp, "Timestamp");
        }
    }
}
