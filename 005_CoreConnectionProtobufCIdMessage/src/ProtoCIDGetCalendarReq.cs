/*
 * Calendar request message with a required time range and optional filter lists, laid out for
 * protobuf-net. Tags, not declaration order, fix the wire layout, so Volatility (tag 6) can sit
 * before tags 4 and 5. Log converts the range to DateTime values through UnixTimeFormatHelper for
 * display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetCalendarReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list properties are get-only, so they are created here; deserialization and callers
        /// add to these instances instead of replacing them. Volatility is an array with no
        /// initializer and stays null until assigned.
        /// </summary>
        public ProtoCIDGetCalendarReq()
        {
            Currency = new List<string>();
            Country = new List<string>();
            NewsType = new List<ProtoCIDNewsType>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_CALENDAR_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_CALENDAR_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Marked required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, Name = @"toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        [ProtoMember(6, Name = @"volatility")]
        public int[] Volatility { get; set; }

        [ProtoMember(4, Name = @"currency")] public List<string> Currency { get; }
        [ProtoMember(5, Name = @"country")] public List<string> Country { get; }

        [ProtoMember(7, Name = @"newsType")] public List<ProtoCIDNewsType> NewsType { get; }

        #endregion ProtoMember definitions
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        
        /// <summary>
        /// Display-only conversions used by Log; they are private and not serialized.
        /// </summary>
        private DateTime From => UnixTimeFormatHelper.GetDateTimeFromMilliseconds(FromTimestamp);
        private DateTime To => UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ToTimestamp);
        
        
        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the range both converted and raw, followed by the currency list.
            protoLogger.Property(From, nameof(From))
                .Property(To, nameof(To))
                .Property(FromTimestamp, nameof(FromTimestamp))
                .Property(ToTimestamp, nameof(ToTimestamp))
                .ListProperty(Currency, nameof(Currency));
        }
    }
    

}
