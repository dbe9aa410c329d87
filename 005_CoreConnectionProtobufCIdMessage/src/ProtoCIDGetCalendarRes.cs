/*
 * Calendar response message holding a list of news entries in tag 2, laid out for protobuf-net
 * with the optional payload type in tag 1.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetCalendarRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// News is get-only, so the list is created here for deserialization to fill; an empty
        /// response leaves it empty, not null.
        /// </summary>
        public ProtoCIDGetCalendarRes()
        {
            News = new List<ProtoCIDNews>();
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_CALENDAR_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_CALENDAR_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"news")] public List<ProtoCIDNews> News { get; }

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Passes EnableDeepLog for the news list, unlike the plain ListProperty call in the
            // log record list response.
            protoLogger.ListProperty(News, nameof(News), ListPropertyOptions.EnableDeepLog);
        }
    }
}
