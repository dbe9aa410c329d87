/*
 * Defines the protobuf-net request for the account statistics of one trader. The trader is
 * identified by a required plantId string (field 2) and traderLogin long (field 3), with optional
 * fromDate and toDate bounds in fields 4 and 5. All nullable backing fields are declared together
 * at the top. Each public getter maps null to a default, and each ShouldSerializeX/ResetX pair
 * lets a caller mark a field present or absent. Log records all four data fields and attaches the
 * set flag to the two dates.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror;
using Core.Connection.Protobuf.JavaMirror.Messages;
using ProtoBuf;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderAccountStatisticsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Null means field 1 was never assigned. The getter then yields
        /// JM_TRADER_ACCOUNT_STATISTICS_REQ, and ShouldSerializePayloadType keeps the field off the
        /// wire.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        private long? __pbn__FromDate;

        private long? __pbn__ToDate;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_TRADER_ACCOUNT_STATISTICS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get
            {
                ProtoCHPayloadType? valueOrDefault = __pbn__PayloadType;
                return valueOrDefault.GetValueOrDefault(ProtoCHPayloadType.JM_TRADER_ACCOUNT_STATISTICS_REQ);
            }
            set
            {
                __pbn__PayloadType = value;
            }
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
        /// This reference type has no backing default, so a new request holds null here until it is
        /// assigned.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "plantId", DataFormat = DataFormat.Default)]
        public string PlantId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = "traderLogin", DataFormat = DataFormat.TwosComplement)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, IsRequired = false, Name = "fromDate", DataFormat = DataFormat.TwosComplement)]
        public long FromDate
        {
            get
            {
                long? valueOrDefault = __pbn__FromDate;
                // GetValueOrDefault() without an argument yields 0 for an unset date, the same as
                // an explicit 0. ShouldSerializeFromDate is what separates the two cases.
                return valueOrDefault.GetValueOrDefault();
            }
            set
            {
                __pbn__FromDate = value;
            }
        }

        public bool ShouldSerializeFromDate()
        {
            return __pbn__FromDate != null;
        }

        public void ResetFromDate()
        {
            __pbn__FromDate = null;
        }

        [ProtoMember(5, IsRequired = false, Name = "toDate", DataFormat = DataFormat.TwosComplement)]
        public long ToDate
        {
            get
            {
                long? valueOrDefault = __pbn__ToDate;
                return valueOrDefault.GetValueOrDefault();
            }
            set
            {
                __pbn__ToDate = value;
            }
        }

        public bool ShouldSerializeToDate()
        {
            return __pbn__ToDate != null;
        }

        public void ResetToDate()
        {
            __pbn__ToDate = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(FromDate, ShouldSerializeFromDate())
                .Property(PlantId)
                .Property(ToDate, ShouldSerializeToDate())
                .Property(TraderLogin);
        }

        /// <summary>
        /// Casts the enum to its underlying number for code that handles any message through
        /// IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
