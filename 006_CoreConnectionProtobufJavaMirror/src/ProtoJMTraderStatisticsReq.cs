/*
 * Defines the protobuf-net request for the statistics of one trader. It is keyed by a required
 * plantId (field 2) and traderLogin (field 3), with optional date bounds in fields 4 and 5 and an
 * optional sharingCode string in field 6. Every optional field keeps a nullable backing value, so
 * the getters can return 0 or an empty string while ShouldSerializeX still tells whether the
 * caller assigned anything. ResetX returns a field to the absent state. Log writes all five data
 * fields and passes the set flag for each optional one.
 */
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMTraderStatisticsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Left null on a new request, so PayloadType reads JM_TRADER_STATISTICS_REQ and field 1
        /// stays out of the encoded bytes until it is assigned.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADER_STATISTICS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_TRADER_STATISTICS_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so protobuf-net always writes it. It has no default and is null on a new
        /// request until assigned.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"plantId", DataFormat = DataFormat.Default)]
        public string PlantId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"traderLogin", DataFormat = DataFormat.TwosComplement)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// Example: FromDate = 1 followed by ResetFromDate() makes FromDate read 0 and
        /// ShouldSerializeFromDate return false, so field 4 is omitted.
        /// </summary>
        private long? __pbn__FromDate;
        [ProtoMember(4, IsRequired = false, Name = @"fromDate", DataFormat = DataFormat.TwosComplement)]
        public long FromDate
        {
            get => __pbn__FromDate ?? default;
            set => __pbn__FromDate = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializeFromDate() => __pbn__FromDate != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetFromDate() => __pbn__FromDate = null;

        private long? __pbn__ToDate;
        [ProtoMember(5, IsRequired = false, Name = @"toDate", DataFormat = DataFormat.TwosComplement)]
        public long ToDate
        {
            get => __pbn__ToDate ?? default;
            set => __pbn__ToDate = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializeToDate() => __pbn__ToDate != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetToDate() => __pbn__ToDate = null;

        /// <summary>
        /// Unlike the numeric fields, the fallback here is an empty string. When unset, SharingCode
        /// reads as "" and ShouldSerializeSharingCode is false. After SharingCode = "" it reads the
        /// same, but the flag is true and an empty field 6 is written. Assigning null makes it
        /// unset again.
        /// </summary>
        private string __pbn__SharingCode;
        [ProtoMember(6, IsRequired = false, Name = @"sharingCode", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string SharingCode
        {
            get => __pbn__SharingCode ?? "";
            set => __pbn__SharingCode = value;
        }
        /// <summary>Returns false if field value should be omitted (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public bool ShouldSerializeSharingCode() => __pbn__SharingCode != null;
        /// <summary>Reset field value to omit it (<see href="https://developers.google.com/protocol-buffers/docs/proto3#default">code-first serialization</see>).</summary>
        public void ResetSharingCode() => __pbn__SharingCode = null;


        /// <summary>
        /// The set flags matter because the getters hide the difference between an absent value and
        /// a zero or empty one.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(FromDate, ShouldSerializeFromDate())
                .Property(PlantId)
                .Property(SharingCode, ShouldSerializeSharingCode())
                .Property(ToDate, ShouldSerializeToDate())
                .Property(TraderLogin);
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
