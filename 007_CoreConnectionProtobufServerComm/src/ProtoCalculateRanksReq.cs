/*
 * Requests a rank calculation over an optional start and end date, carried as fields 2 and 3 after
 * the payload type in field 1. Each date has its own nullable backing field, so either bound can
 * be left out independently. An unset bound reads as 0, is not written by protobuf-net, and is
 * logged with a flag saying it is absent.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCalculateRanksReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means not set: StartDate then reads as 0, and ShouldSerializeStartDate returns
        /// false so protobuf-net skips field 2.
        /// </summary>
        private long? __pbn__StartDate;
        private long? __pbn__EndDate;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_RANKS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_RANKS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"startDate")]
        public long StartDate
        {
            get => __pbn__StartDate ?? default(long);
            set => __pbn__StartDate = value;
        }
        public bool ShouldSerializeStartDate() => __pbn__StartDate != null;
        /// <summary>
        /// Returns the field to unset; assigning 0 instead would still mark it present and write
        /// it.
        /// </summary>
        public void ResetStartDate() => __pbn__StartDate = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"endDate")]
        public long EndDate
        {
            get => __pbn__EndDate ?? default(long);
            set => __pbn__EndDate = value;
        }
        public bool ShouldSerializeEndDate() => __pbn__EndDate != null;
        public void ResetEndDate() => __pbn__EndDate = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Passing the ShouldSerialize results lets the log show an unset date apart from an
            // explicit 0.
            protoLogger.Property(StartDate, ShouldSerializeStartDate(), nameof(StartDate))
                .Property(EndDate, ShouldSerializeEndDate(), nameof(EndDate));
        }
    }
}
