/*
 * Defines the protobuf-net request for a daily traders report for one day, given as a required
 * timestamp. The request can be narrowed by a list of group ids and an optional totals asset id.
 * The payload type defaults to the daily-report request constant and is written only when set
 * explicitly, and IHasPayloadType exposes it as a uint. Log records the group list, the day as a
 * timestamp, and the asset id with its presence flag.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetDailyTradersReportReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        #region IExtended implementation
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_DAILY_TRADERS_REPORT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_GET_DAILY_TRADERS_REPORT_REQ;
            }
            set { __pbn__PayloadType = value; }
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
        /// Required and always written; Log formats it as a timestamp rather than as a plain
        /// number.
        /// </summary>
        [ProtoMember(2, Name = "reportDayTimestamp", IsRequired = true)]
        public long ReportDayTimestamp { get; set; }

        /// <summary>
        /// A repeated field with no initializer, so it is null on a new instance until it is
        /// assigned or read from a message that contains group ids. Log passes it to ListProperty
        /// as it is.
        /// </summary>
        [ProtoMember(3, Name = "groupId")]
        public long[] GroupId { get; set; }

        private long? __pbn__TotalsAssetId;
        [ProtoMember(4, Name = "totalsAssetId")]
        public long TotalsAssetId
        {
            // Reads as 0 when unset. ShouldSerializeTotalsAssetId is then false, so no asset id is
            // sent.
            get { return __pbn__TotalsAssetId ?? default(long); }
            set { __pbn__TotalsAssetId = value; }
        }
        public bool ShouldSerializeTotalsAssetId()
        {
            return __pbn__TotalsAssetId != null;
        }
        public void ResetTotalsAssetId()
        {
            __pbn__TotalsAssetId = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(GroupId, "GroupId")
                .TimestampProperty(ReportDayTimestamp, "ReportDayTimestamp")
                .Property(TotalsAssetId, ShouldSerializeTotalsAssetId(), "TotalsAssetId");
        }


        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
